/*
 * Declares a boolean check on a given date.
 */
using System;

namespace Dallerel.Model.Data.PublicHolidays
{
    public interface IPublicHolidayRepository
    {
        bool IsPublicHoliday(DateTime dateInQuestion);
    }
}
