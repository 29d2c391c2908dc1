/*
 * Declares adding a DeviceInfoRDTO with an Int64 result, and finding one by expression.
 */
using System;
using System.Linq.Expressions;

namespace Dallerel.Model.Data.DeviceInfo
{
    public interface IDeviceInfoRepository
    {
        Int64 Add(DeviceInfoRDTO deviceInfo);
        DeviceInfoRDTO Find(Expression<Func<DeviceInfoRDTO, bool>> filter);
    }
}
