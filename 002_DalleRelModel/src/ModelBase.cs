/*
 * Root of the model hierarchy; ShallowCopy returns a MemberwiseClone typed as ModelBase.
 */
using Newtonsoft.Json;

namespace DalleRel.Model {
    public abstract class ModelBase {

        public ModelBase ShallowCopy() {
            return (ModelBase) MemberwiseClone();
        }

    }
}
