/*
 * Chooses how stock of a product is picked, based on a stored pick-method string and a use-by
 * flag.
 */
namespace DalleRel.Model.Store
{
    public class ProductDM
    {
        public enum enPickMethod
        {
            Any,
            UseByDate,
            FIFO
        }

        /// <summary>
        /// The use-by flag takes precedence: when it is true, the string is ignored and the result
        /// is UseByDate. Otherwise the string is compared case-insensitively, and any text not
        /// matched gives Any.
        /// </summary>
        public enPickMethod PickMethod
        {
            get
            {
                if (_useUseBy) return enPickMethod.UseByDate;
                else
                {
                    if (_pickMethod.Equals("USEBYDATE", System.StringComparison.OrdinalIgnoreCase) || _pickMethod.Equals("FIFO", System.StringComparison.OrdinalIgnoreCase))
                        return enPickMethod.FIFO;
                    else
                        return enPickMethod.Any;
                }
            }
        }

        string _pickMethod;
        bool _useUseBy;

        public ProductDM(string pickMethod, bool useUseBy)
        {
            _pickMethod = pickMethod;
            _useUseBy = useUseBy;
        }
    }
}
