/*
 * Turns a list of parameter names into XPath-style expression text in which each name becomes a
 * $-prefixed variable reference. The names are joined by an infix operator, wrapped in ceiling,
 * floor, round, max or min, paired with mod, or quoted as a literal for a constant. Every class
 * implements CalculationCallBack.OnCalculation and reads only ParameterList from the
 * CalculationCallBackParameter to build its string. The binary operators share CalculationBase,
 * which supplies the joining loop and leaves only the operator symbol to subclasses. Classes that
 * need a fixed number of parameters throw an Exception, named through ToString, when the count is
 * wrong.
 */
using System.Collections;
using System.Xml;
using System;
using System.Text;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    #region CalculationBase
    /// <summary>
    /// Joins every parameter with the subclass's Operator, so a new binary operation needs only an
    /// Operator override and a ToString name for error messages.
    /// </summary>
    public abstract class CalculationBase : CalculationCallBack
    {
        public abstract string Operator { get; }

        /// <summary>
        /// Any count from one upward is accepted: a single parameter yields just its reference, and
        /// only an empty list throws. For ["a","b","c"] with "+", the result is "$a + $b + $c".
        /// </summary>
        public string OnCalculation(CalculationCallBackParameter param)
        {
            XmlDocument doc = param.Doc;
            XmlNode currentXmlNode = param.CurrentXmlNode;
            ArrayList parameterList = param.ParameterList;

            if (parameterList.Count > 0)
            {
                StringBuilder builder = new StringBuilder();
                // The loop stops one short of the end, so the operator falls between items and
                // never after the last one, which is appended below.
                for (int i = 0; i < parameterList.Count - 1; i++)
                {
                    builder.Append("$");
                    builder.Append((string)parameterList[i]);
                    builder.Append(" ");
                    builder.Append(this.Operator);
                    builder.Append(" ");
                }
                

                builder.Append("$");
        
                // Each item is cast to string, so a non-string entry in the ArrayList throws
                // InvalidCastException here or in the loop.
                builder.Append((string)parameterList[parameterList.Count - 1]);
                

                return builder.ToString();
            }
            else
                throw new Exception(this.ToString() + " should have more than 1 parameter!");
        }
    }
    #endregion

    #region Calculation_Add
    /// <summary>
    /// Uses "+" through the base loop: ["a","b"] gives "$a + $b".
    /// </summary>
    public class Calculation_Add : CalculationBase
    {
        public override string Operator
        {
            get { return this.m_operator; }
        }

        public override string ToString()
        {
            return "Add";
        }

        string m_operator = "+";
    }
    #endregion

    #region Calculation_Subtract
    /// <summary>
    /// Uses "-" with the first parameter on the left, so ["a","b"] gives "$a - $b" and parameter
    /// order changes the result.
    /// </summary>
    public class Calculation_Subtract : CalculationBase
    {
        public override string Operator
        {
            get { return this.m_operator; }
        }

        public override string ToString()
        {
            return "Substract";
        }

        string m_operator = "-";
    }
    #endregion

    #region Calculation_Multiply
    /// <summary>
    /// Uses "*": ["a","b"] gives "$a * $b".
    /// </summary>
    public class Calculation_Multiply : CalculationBase
    {
        public override string Operator
        {
            get { return this.m_operator; }
        }

        public override string ToString()
        {
            return "Multiply";
        }

        string m_operator = "*";
    }
    #endregion

    #region Calculation_Divide
    public class Calculation_Divide : CalculationBase
    {
        public override string Operator
        {
            get { return this.m_operator; }
        }

        public override string ToString()
        {
            return "Divide";
        }

        /// <summary>
        /// The operator carries its own spaces and the base loop adds one more on each side, so
        /// ["a","b"] becomes "$a  div  $b". XPath writes division as the word div because / is its
        /// path separator.
        /// </summary>
        string m_operator = " div ";
    }
    #endregion

    #region Calculation_Ceiling
    /// <summary>
    /// Rounds up a single argument: ["x"] yields "ceiling($x)", and zero or two or more parameters
    /// throw.
    /// </summary>
    public class Calculation_Ceiling : CalculationCallBack
    {
        //CalculationCallBack於04.Data的CalculationCallBack.cs

        // 定義OnCalculation Function
        public string OnCalculation(CalculationCallBackParameter param)
        {
            XmlDocument doc = param.Doc;
            XmlNode currentXmlNode = param.CurrentXmlNode;
            ArrayList parameterList = param.ParameterList;

            string strTemp = string.Empty;

            if (parameterList.Count == 1)
                strTemp = string.Format("ceiling(${0})", (string)parameterList[0]);
            else
                throw new Exception(this.ToString() + " should have only 1 parameter!");

            return strTemp;
        }

        public override string ToString()
        {
            return "Ceiling";
        }
    }
    #endregion

    #region Calculation_Floor
    /// <summary>
    /// Same shape as the ceiling case but with floor: ["x"] yields "floor($x)", and any count other
    /// than one throws.
    /// </summary>
    public class Calculation_Floor : CalculationCallBack
    {
        public string OnCalculation(CalculationCallBackParameter param)
        {
            XmlDocument doc = param.Doc;
            XmlNode currentXmlNode = param.CurrentXmlNode;
            ArrayList parameterList = param.ParameterList;

            string strTemp = string.Empty;

            if (parameterList.Count == 1)
                strTemp = string.Format("floor(${0})", (string)parameterList[0]);
            else
                throw new Exception(this.ToString() + " should have only 1 parameter!");

            return strTemp;
        }

        public override string ToString()
        {
            return "Floor";
        }
    }
    #endregion

    #region Calculation_Round
    /// <summary>
    /// ["x"] yields "round($x)"; any count other than one throws.
    /// </summary>
    public class Calculation_Round : CalculationCallBack
    {
        public string OnCalculation(CalculationCallBackParameter param)
        {
            XmlDocument doc = param.Doc;
            XmlNode currentXmlNode = param.CurrentXmlNode;
            ArrayList parameterList = param.ParameterList;

            string strTemp = string.Empty;

            if (parameterList.Count == 1)
                strTemp = string.Format("round(${0})", (string)parameterList[0]);
            else
                throw new Exception(this.ToString() + " should have only 1 parameter!");

            return strTemp;
        }

        public override string ToString()
        {
            return "Round";
        }
    }
    #endregion

    #region Calculation_Modulus
    /// <summary>
    /// Requires exactly two parameters, with the first as the left operand: ["a","b"] yields "$a
    /// mod $b".
    /// </summary>
    public class Calculation_Modulus : CalculationCallBack
    {
        public string OnCalculation(CalculationCallBackParameter param)
        {
            XmlDocument doc = param.Doc;
            XmlNode currentXmlNode = param.CurrentXmlNode;
            ArrayList parameterList = param.ParameterList;

            string strTemp = string.Empty;

            if (parameterList.Count == 2)
                strTemp = string.Format("${0} mod ${1}", (string)parameterList[0], (string)parameterList[1]);
            else
                throw new Exception(this.ToString() + " should have 2 parameters!");

            return strTemp;
        }

        public override string ToString()
        {
            return "Modulus";
        }
    }
    #endregion

    #region Calculation_Max
    /// <summary>
    /// Builds a max call over all parameters, so ["a","b","c"] gives "max($a, $b, $c)". Unlike the
    /// fixed-count classes, it does not throw on too few parameters: with zero or one it returns an
    /// empty string.
    /// </summary>
    public class Calculation_Max : CalculationCallBack
    {
        public string OnCalculation(CalculationCallBackParameter param)
        {
            XmlDocument doc = param.Doc;
            XmlNode currentXmlNode = param.CurrentXmlNode;
            ArrayList parameterList = param.ParameterList;

            string strTemp = string.Empty;

            if (parameterList.Count > 1)
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("max(");

                // Declared outside the loop because its final value, Count - 1, indexes the last
                // parameter, which is appended after the loop without a trailing comma.
                int iItem;
                for (iItem = 0; iItem < parameterList.Count - 1; iItem++)
                {
                    builder.Append("$");
                    builder.Append((string)parameterList[iItem]);
                    builder.Append(", ");
                }

                builder.Append("$");
                builder.Append((string)parameterList[iItem]);
                builder.Append(")");

                strTemp = builder.ToString();
            }

            return strTemp;
        }
    }
    #endregion

    #region Calculation_Min
    /// <summary>
    /// Mirrors the max case with min: ["a","b"] gives "min($a, $b)", and fewer than two parameters
    /// give an empty string rather than an exception.
    /// </summary>
    public class Calculation_Min : CalculationCallBack
    {
        public string OnCalculation(CalculationCallBackParameter param)
        {
            XmlDocument doc = param.Doc;
            XmlNode currentXmlNode = param.CurrentXmlNode;
            ArrayList parameterList = param.ParameterList;

            string strTemp = string.Empty;

            if (parameterList.Count > 1)
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("min(");

                int iItem;
                for (iItem = 0; iItem < parameterList.Count - 1; iItem++)
                {
                    builder.Append("$");
                    builder.Append((string)parameterList[iItem]);
                    builder.Append(", ");
                }

                builder.Append("$");
                builder.Append((string)parameterList[iItem]);
                builder.Append(")");

                strTemp = builder.ToString();
            }

            return strTemp;
        }
    }
    #endregion

    #region Calculation_Constant
    /// <summary>
    /// Emits its single parameter as a quoted string literal instead of a variable reference:
    /// ["abc"] yields "'abc'", and any other count throws.
    /// </summary>
    public class Calculation_Constant : CalculationCallBack
        //static == constant常數
    {
        public string OnCalculation(CalculationCallBackParameter param)
        {
            XmlDocument doc = param.Doc;
            XmlNode currentXmlNode = param.CurrentXmlNode;
            ArrayList parameterList = param.ParameterList;
            string strTemp = string.Empty;
            if (parameterList.Count == 1)
                strTemp = "'" + (string)parameterList[0] + "'";
            else
                throw new Exception(this.ToString() + " should have only 1 parameter!");

            return strTemp;
        }

        public override string ToString()
        {
            return "Constant";
        }
    }

    #endregion


}
