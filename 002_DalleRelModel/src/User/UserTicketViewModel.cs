/*
 * Login form model whose user name and password are both required under data-annotation
 * validation, with the password marked for password-style input.
 */
using System.ComponentModel.DataAnnotations;
namespace DalleRel.Model.User {
    
    public class UserTicketViewModel : ViewModelBase
    {
        [Required]
        [Display(Name ="User name")]
        public string UserName { get; set; }

        [Required]
        [DataType(DataType.Password)]
        [Display(Name = "Password")]
        public string Password { get; set; }

        public UserTicketViewModel() : base()
        { }

    }
}
