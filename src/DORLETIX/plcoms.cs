using System.Drawing.Design;
using System.Windows.Forms;
[assembly: System.Reflection.AssemblyTitle("RALDEVEL")]
[assembly: System.Reflection.AssemblyDescription("Brightfield Systems Complete Resource Solution")]
[assembly: System.Reflection.AssemblyCompany("Brightfield Systems")]
[assembly: System.Reflection.AssemblyProduct("RALDEVEL")]
[assembly: System.Reflection.AssemblyCopyright("Copyright © Brightfield Systems 2010")]
[assembly: System.Reflection.AssemblyVersion("1.0.0.0")]
namespace DORLETIX
{
	public interface IPLCom
	{
		bool UseGlobalFont { get; set; }
		bool UseGlobalForeColor { get; set; }
		bool UseGlobalSettings { get; set; }
		string Themes { get; set; }
		string HelpUrl { get; set; }
		string Tooltip { get; set; }
		void GlobalSettings();
	}
}
namespace NorvaVik
{
	public class DoExit
	{
		public DoExit()
		{
		}
	}

	#region XML Stuffs
	public class DoXml
	{
		public DoXml()
		{
		}
	}
	#endregion
	#region MathParser
  	/// <summary>
  	/// Recursive-descent evaluator for unsigned numbers with + - * /; no parentheses, spaces or
  	/// unary minus. "2+3*4" gives 14 because products are parsed before sums.
  	/// </summary>
  	class MathParser
	{
		//expr is the equation
		public static double EvalExpression(char[] expr)
		{
			// The index starts at 0 and is passed by value, so callers only see the result.
			return parseSummands(expr, 0);
			
		}

		//parse a sum
		static double parseSummands(char[] expr, int index)
		{
			// Indexing stops at the last character rather than past it, so the final char is read
			// again here; it must not be an operator or evaluation loops on it.
			double a = parseFactors(expr, ref index);
			while (true)
			{
				//check to see if the end has been reached
				char currentoperator = expr[index];
				// Any character other than + or - ends the sum, so trailing text after a number is
				// ignored.
				if (currentoperator != '+' && currentoperator != '-')
				{ 
				    return a; //the end of the expression
    			}

				// add the next product to the sum
				index++;
				double b = parseFactors(expr, ref index);
				if (currentoperator == '+')
					a += b;
				else
					a -= b;
			}
		}

		//parse a product
		static double parseFactors(char[] expr, ref int index)
		{
			// Operators bind left to right: "8/2*2" gives 8, not 2.
			double a = GetDouble(expr, ref index);
			while (true)
			{
				//check to see if the end has been reached
                char currentoperator = expr[index];
				if (currentoperator != '/' && currentoperator != '*')
				{
                    return a;
                }
				index++;

				//multiply/divide the corresponding quotient/factor
				double b = GetDouble(expr, ref index);
				// Division by zero follows double rules and yields infinity or NaN instead of
				// throwing.
				if (currentoperator == '/')
					a /= b;
				else
					a *= b;
			}
		}
		
		//simple unsigned double parser (recall that doubles are split as an expression "digits.digits"
		static double GetDouble(char[] expr, ref int index)
		{
			// An empty string here, as when an operator is doubled, makes double.Parse throw
			// FormatException.
			string number = "";

			//parse numbers sequentially to form numbers
            while (expr[index] >= '0' && expr[index] <= '9' || expr[index] == '.')
            {
				number += expr[index];
				index++;
				if (index == expr.Length) //Check to see if end of expr has been reached
                {
					// Index is stepped back to the last character so the callers' expr[index] read
					// stays in range.
					index--;
					break;
                }
			}

			//convert number to double and return
			double output = double.Parse(number, System.Globalization.CultureInfo.InvariantCulture);
			return output;
			
		}
	}
	#endregion
}
