/*
 * Carries a user ticket and a list of string values, which starts empty, never null.
 */
using System.Collections.Generic;

namespace Dallerel.Model.Public.Common
{
	public class ParameterDTO
	{
		public ParameterDTO()
		{
			Values = new List<string>();
		}

		public string UserTicket { get; set; }
		public List<string> Values { get; set; }
	}
}
