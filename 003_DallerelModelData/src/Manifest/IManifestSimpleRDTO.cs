/*
 * Exposes read-only manifest and carrier strings, and a carrier check that returns a confirmation
 * message through an out parameter.
 */
using System;

namespace Dallerel.Model.Data.Manifest
{
    public interface IManifestSimpleRDTO
    {
        String MftNo { get; }
        String Carrier { get;  }

        bool IsValidCarrier(string carrier, string driver, string trailer, out string confirmationMessage);
    }
}
