/*
 * Registers a two-argument scalar SQLite function REGEXP, which returns whether the second
 * argument matches the first as a .NET regular expression.
 */
using System;
using System.Data.SQLite;
using System.Text.RegularExpressions;

namespace MelviRia
{
	[SQLiteFunction(Name = "REGEXP", Arguments = 2, FuncType = FunctionType.Scalar)]
	class MyRegEx : SQLiteFunction
	{
		public override object Invoke(object[] args)
		{
			return Regex.IsMatch(Convert.ToString(args[1]),Convert.ToString(args[0]));
		}
	}
}
