/*
 * Parses a dash-separated job reference "JobId-ItemNo-LegNo", where only the job id is required.
 * For "123-2-1" it sets JobId 123, ItemNo 2 and LegNo 1. "123" leaves ItemNo and LegNo null, and
 * tokens past the third are ignored. Each bad token raises a FormatException that names it and
 * wraps the conversion error.
 */
using System;


namespace Dallerel.Model.Public.Jobs
{
    /// <summary>
    /// JobReference
    /// This is +/- close to BarcodeRefNo but as it exposes to MOBApi and used in legs and jobs data, we decided to keep it
    ///</summary>
    public class JobRefDTO
    {

        public JobRefDTO()
        {
        }

        public JobRefDTO(string refString)
        {
            // A null input throws here, before any format check. A leading minus such as "-5"
            // splits into "" and "5", so it fails as an empty JobId.
            var toks = refString.Split('-');
            if (toks.Length < 1)
                throw new FormatException("Invalid format " + refString + " of job reference has been provided! At minimum JobId is required!");
            try
            {
                // An empty or non-numeric first token, such as from "" or "abc-1", throws inside
                // Convert and is rethrown below as a FormatException.
                this.JobId = Convert.ToInt64(toks[0]);
            }
            catch (Exception e)
            {
                throw new FormatException("Invalid format " + toks[0] + " of JobId has been provided! JobId must be a long number!", e);
            }
            if (toks.Length > 1)
            {
                try
                {
                    this.ItemNo = Convert.ToInt32(toks[1]);
                }
                catch (Exception e)
                {
                    throw new FormatException("Invalid format " + toks[1] + " of ItemNo has been provided! ItemNo must be a number!", e);
                }
            }
            if (toks.Length > 2)
            {
                try
                {
                    this.LegNo = Convert.ToInt32(toks[2]);
                }
                catch (Exception e)
                {
                    throw new FormatException("Invalid format " + toks[2] + " of LegNo has been provided! LegNo must be a number!", e);
                }
            }
        }

        public long JobId { get; set; }
        public int? ItemNo { get; set; }
        public int? LegNo { get; set; }
    }
}
