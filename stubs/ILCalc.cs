// Stand-in for the ILCalc expression library, which no package registry serves: only the
// member that Form1 calls. System.Data's expression evaluator does the arithmetic.
using System;
using System.Data;

namespace ILCalc
{
	public class CalcContext<T>
	{
		/// <summary>
		/// Evaluates an arithmetic expression such as "3/8"; anything else throws.
		/// </summary>
		public T Evaluate(String expression)
		{
			Object result = new DataTable().Compute(expression, null);
			return (T)Convert.ChangeType(result, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
