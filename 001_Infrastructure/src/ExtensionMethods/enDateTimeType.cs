/*
 * Which date and time parts apply; the default, None, is 0.
 */
using System;

namespace Infrastructure.ExtensionMethods
{
	public enum enDateTimeType { None = 0, DateAndTime = 1, DateOnly = 2, TimeOnly = 3 }
}
