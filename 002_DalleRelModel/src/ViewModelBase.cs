/*
 * Empty abstract base for view models, adding nothing to ModelBase.
 */
using System.ComponentModel.DataAnnotations;

namespace DalleRel.Model {
    public abstract class ViewModelBase : ModelBase {

        protected ViewModelBase() { }
    }
}
