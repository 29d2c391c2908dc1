/*
 * Records a user together with first and last use times kept as strings.
 */
using System;
namespace DalleRel.Model.User
{
    public class ActiveUserDomainModel : DomainModelBase 
    {
		public String User { get; set; }
		public String FirstTimeUsed { get; set; }
		public String LastTimeUsed { get; set; }
	}
}
