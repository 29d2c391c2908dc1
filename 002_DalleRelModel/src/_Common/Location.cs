/*
 * Plain settable ILocation with no logic. Direction.IsEqualToLocation reads its PkId and Name, and
 * Direction(ILocation) reads every field.
 */
using Newtonsoft.Json;
using Dallerel.Model.Data.Base;

namespace DalleRel.Model._Common {
    public class Location : ILocation {

        public long? PkId { get; set;  }
        public string Name { get; set;  }
        public string Ad1 { get; set;  }
        public string Suburb { get; set;  }
        public string City { get; set;  }
        public string PostalCode { get; set;  }
        public string SiteCode { get; set;  }

        public Location() { }
    }
}
