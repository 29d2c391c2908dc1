/*
 * Describes one dashboard query: its display type, label text, query text with its encoding kind,
 * link and refresh interval. The constructor sets every value once; the setters are private, so
 * the values cannot change afterwards. QueryParams exposes a fixed parameter name, "Account", and
 * a default value, "%".
 */
using System;

namespace DalleRel.Model.DashBoard
{
    public class DashboardQueryDM
    {
		public DashboardQueryDM(int id, string title, enDashboardType type, string labels, string query, enQueryType queryType, string link, int refreshInterval)
		{
			Id = id;
			Title = title;
			Type = type;
			Labels = labels;
			Query = query;
			QueryType = queryType;
			Link = link;
			RefreshInterval = refreshInterval;
		}

        public int Id { get; private set; }

        public string Title { get; private set; }

		public enDashboardType Type { get; private set; }

        public string Labels { get; private set; }
        
        public string Query { get; private set; }

		public enQueryType QueryType { get; private set; }

        public string Link { get; private set; }

		public int RefreshInterval { get; private set; }
        
        public static class QueryParams
        {
            public static string Account
            {
                get
                {
                    return "Account";
                }
            }

            public static string DefaultParamValue
            {
                get
                {
                    return "%";
                }
            }
        }

		/// <summary>
		/// Numbered from 0, so default(enDashboardType) is Default.
		/// </summary>
		public enum enDashboardType
		{
			Default = 0,
			DataBlock = 1,
			Line = 2,
			Donut = 3,
			Progress = 4,
			Report = 5,
			Weather = 6,
		}

		/// <summary>
		/// Numbered from 1, so default(enQueryType), which is 0, is not a named member.
		/// </summary>
		public enum enQueryType
		{
			SQLPlain = 1,
			SQLBase64 = 2
		}
	}
}
