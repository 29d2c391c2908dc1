/*
 * Declares a lookup of categories by a field-name string, returning a list.
 */
using System.Collections.Generic;

namespace Dallerel.Model.Data.Category
{
    public interface ICategoryRepository
    {
        List<CategoryRDTO> FindByFiledName(string fieldName);
    }
}
