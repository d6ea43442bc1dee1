using System;
namespace Common.NumberRoundingHelper
{
	/// <summary>
	/// Summary description for NumberRounding.
	/// </summary>
	[Serializable]
	public class NumberRounding
	{
		/// <summary>
		/// Class Variables Declaration
		/// </summary>
		#region "Class Variable Declaration"
		private readonly int m_cintRoundUpRoundValue = 1;
		private readonly int m_cintRoundDownRoundValue = 10 ;
		private readonly int m_cintNormalRoundValue = 5;	
		private CustomEnums.RoundingPolicy m_enumRoundPolicy;
		private  int m_intDecPlace;
		private int m_intRoundValue;
		private double m_dblValue;
		private double m_RoundedValue;
		private CustomEnums.RoundBehaviour m_enumRoundBehave;
		private  Exception m_LastException;
		#endregion
		#region "Class Constructor"
		public NumberRounding()
		{
			// Constructor logic
			this.InitialVar(); 
		}//End Constructor

		public NumberRounding(CustomEnums.RoundingPolicy RoundPolicy,int DecimalPlace,int DecimalRoundUpValue,CustomEnums.RoundBehaviour RoundBehaviour ) : this()
		{
			// Default Take Constructor
			try
			{
				this.m_enumRoundPolicy = RoundPolicy;
				this.m_enumRoundBehave = RoundBehaviour;
				// Zero decimal places is valid and rounds to whole numbers.
				if(DecimalPlace >= 0) //more than or equal with zero
				{
					this.m_intDecPlace = DecimalPlace;
				}
				else
				{
					throw new Exception("Invalid Decimal Place Value !");
				}
				//Decimal Round Value Range between 1 to 10
				if(DecimalRoundUpValue <= 0 || DecimalRoundUpValue > 10)
				{
					throw new Exception("Invalid Decimal Round Up Value !");
				}
				this.m_intRoundValue = DecimalRoundUpValue;
			}
			catch(Exception e)
			{
				// The exception is stored as the last exception before it is rethrown, so it can
				// still be inspected after a failed construction attempt is caught.
				this.m_LastException = e;
				throw e;
			}
		}//End Constructor

		public NumberRounding(double InputValue,int DecimalPlace,CustomEnums.RoundingPolicy RoundPolicy,int DecimalRoundUpValue,CustomEnums.RoundBehaviour RoundBehaviour ) : this(RoundPolicy,DecimalPlace,DecimalRoundUpValue,RoundBehaviour)
		{
			// Manual input value take Constructor
			try
			{
				this.m_dblValue = InputValue;
			}
			catch(Exception e)
			{
				this.m_LastException = e;
				throw e;
			}
		}//End Constructor
		#endregion
		#region "Class Property Method"
		#region "Read / Write Property Method declare"
		public CustomEnums.RoundingPolicy RoundingPolicy
		{
			get
			{
				return this.m_enumRoundPolicy;
			}
			set
			{
				try
				{
					this.m_enumRoundPolicy = value;
				}
				catch(Exception e)
				{
					this.m_LastException = e;
					throw;
				}
			}
		}//End 'Property RoundingPolicy

		public  int DecimalPlace
		{
			get
			{
				return this.m_intDecPlace;
			}
			set
			{
				//value between 0 and above
				if(value < 0)
				{
					this.m_LastException = new ArgumentException("Invalid Decimal Place Value !");
					throw this.m_LastException;
				}
				else
				{
					this.m_intDecPlace = value;
				}
			}
		} //End 'Property DecimalPlace

		public CustomEnums.RoundBehaviour RoundingBehaviour
		{
			get
			{
				return this.m_enumRoundBehave;
			}
			set
			{
				try
				{
					this.m_enumRoundBehave = value;
				}
				catch(Exception e)
				{
					this.m_LastException = e;
					throw;
				}
			}
		}
		public int DecimalRoundUpValue
		{
			get
			{
				return this.m_intRoundValue;
			}
			set
			{
				if(value <= 0 || value > 10)
				{
					this.m_LastException = new ArgumentException("Invalid Decimal Round Up Value !");
					throw this.m_LastException;
				}
				else
				{
					this.m_intRoundValue = value;
				}
			}	
		} //End 'Property DecimalRoundUpValue
		
		public double InputValue
		{ 
			get
			{
				return this.m_dblValue;
			}
			set
			{
				this.m_dblValue = value;
			}
		} //End 'Property InputValue
		public double OutputValue
		{
			get
			{
				return this.m_RoundedValue;
			}
		}
		public int OutputIntegerValue
		{
			get
			{
				try
				{
					// The conversion is allowed only when the rounded value has no fractional
					// part. Otherwise an InvalidCastException is thrown and recorded.
					if(this.m_RoundedValue - Math.Floor(m_RoundedValue) == 0)
					{
						return (int)this.m_RoundedValue;				
					}
					else
					{
						throw new InvalidCastException(string.Format("{0} is not an valid integer value !",this.m_RoundedValue.ToString()));
					}
				}
				catch(Exception e)
				{
					this.m_LastException = e;
					throw;
				}
			}
		}
		public long OutputLongValue
		{
			get
			{
				try
				{
					if(this.m_RoundedValue - Math.Floor(m_RoundedValue) == 0)
					{
						return (long)this.m_RoundedValue;				
					}
					else
					{
						throw new InvalidCastException(string.Format("{0} is not an valid long value !",this.m_RoundedValue.ToString()));
					}
				}
				catch(Exception e)
				{
					this.m_LastException = e;
					throw;
				}
			}
		}
		#endregion
		#endregion
		#region "Class Public Method Implementation"
		#region "Class Get Round Value Return Integer Type Method Implementation"

		/// <summary>
		/// Get the round up value as an integer with an preset variable
		/// </summary>
		public  int GetRoundIntegerValue()
		{
			double dbl = 0.0;
			dbl =  GetRoundValue(this.m_dblValue,this.m_intDecPlace,this.m_intRoundValue,this.m_enumRoundPolicy,this.m_enumRoundBehave);			
			// Math.Floor moves negative results further from zero: a rounded -2.35 becomes -3, not
			// -2.
			return (int)Math.Floor(dbl);
		}//End Sub

		/// <summary>
		/// Get the round up value as an integer with a public available method Double type input  
		/// </summary>
		/// <param name="dblValue">Round Up Value (double)</param>
		public int GetRoundIntegerValue(double dblValue)			
		{
			double dbl = 0.0;
			dbl =  GetRoundValue(dblValue,this.m_intDecPlace,this.m_intRoundValue,this.m_enumRoundPolicy,this.m_enumRoundBehave);			
			return (int)Math.Floor(dbl);
		}//End Function
		
		/// <summary>
		/// Get the round up value as an integer with round up input type value(double), round up decimal place, round value and round policy
		/// </summary>
		/// <param name="dblInput">Round Up Value (double)</param>
		/// <param name="intDecimalPlace">Round Up Decimal Place</param>
		/// <param name="intDecimalRoundUpValue">Round Up Decimal Value</param>
		/// <param name="RoundPolicy">Round Policy(Enum)</param>
		public int GetRoundIntegerValue(double dblInput,int intDecimalPlace,int intDecimalRoundUpValue,CustomEnums.RoundingPolicy RoundPolicy,CustomEnums.RoundBehaviour RoundBehaviour)
		{
			double dbl = 0.0;
			dbl =  GetRoundValue(dblInput,intDecimalPlace,intDecimalRoundUpValue,RoundPolicy,RoundBehaviour);			
			return (int)Math.Floor(dbl);
		}//End Function

		#endregion

		#region "Class Get Round Value Return Long Type Method Implementation"

		/// <summary>
		/// Get the round up value as a long number with an preset variable
		/// </summary>
		public  long GetRoundLongValue()
		{
			double dbl = 0.0;
			dbl =  GetRoundValue(this.m_dblValue,this.m_intDecPlace,this.m_intRoundValue,this.m_enumRoundPolicy,this.m_enumRoundBehave);			
			return (long)Math.Floor(dbl);
		}//End Sub

		/// <summary>
		/// Get the round up value as a long number with a public available method Double type input  
		/// </summary>
		/// <param name="dblValue">Round Up Value (double)</param>
		public long GetRoundLongValue(double dblValue)			
		{
			double dbl = 0.0;
			dbl =  GetRoundValue(dblValue,this.m_intDecPlace,this.m_intRoundValue,this.m_enumRoundPolicy,this.m_enumRoundBehave);			
			return (long)Math.Floor(dbl);
		}//End Function
		
		/// <summary>
		/// Get the round up value as a long number with round up input type value(double), round up decimal place, round value and round policy
		/// </summary>
		/// <param name="dblInput">Round Up Value (double)</param>
		/// <param name="intDecimalPlace">Round Up Decimal Place</param>
		/// <param name="intDecimalRoundUpValue">Round Up Decimal Value</param>
		/// <param name="RoundPolicy">Round Policy(Enum)</param>
		public long GetRoundLongValue(double dblInput,int intDecimalPlace,int intDecimalRoundUpValue,CustomEnums.RoundingPolicy RoundPolicy,CustomEnums.RoundBehaviour RoundBehaviour)
		{
			double dbl = 0.0;
			dbl =  GetRoundValue(dblInput,intDecimalPlace,intDecimalRoundUpValue,RoundPolicy,RoundBehaviour);			
			return (long)Math.Floor(dbl);
		}//End Function
		#endregion

		#region "Class Get Round Value Return Double Type Method Implementation"	

		/// <summary>
		/// Get the round value as a double with an preset variable
		/// </summary>
		public  double GetRoundValue()
		{
			double res = this.GetRoundValue(this.m_dblValue,this.m_intDecPlace,this.m_intRoundValue,this.m_enumRoundPolicy,this.m_enumRoundBehave);
			return res;		
		}//End Sub

		/// <summary>
		/// Get the round value as a double with a public available method Double type input  
		/// </summary>
		/// <param name="dblInput">Round Value (double)</param>
		public  double GetRoundValue(double dblInput)
		{
			double res = this.GetRoundValue(dblInput,this.m_intDecPlace,this.m_intRoundValue,this.m_enumRoundPolicy,this.m_enumRoundBehave);
			return res;		
		}//End Function
		/// <summary>
		/// Get the round value as a double with round value input type value(double), round decimal place, round value and round policy
		/// </summary>
		/// <param name="dblInput">Round Value (double)</param>
		/// <param name="intDecimalPlace">Round Decimal Place</param>
		/// <param name="intDecimalRoundUpValue">Round Decimal Value</param>
		/// <param name="RoundPolicy">Round Policy(Enum)</param>
		public  double GetRoundValue(double dblInput,int intDecimalPlace,int intDecimalRoundUpValue,CustomEnums.RoundingPolicy RoundPolicy,CustomEnums.RoundBehaviour RoundBehaviour)
		{
			double dblResult;
			
			// Any behaviour other than FullDecimalRound is treated as CommonRound.
			if(RoundBehaviour == CustomEnums.RoundBehaviour.CommonRound)
			{
				dblResult = this.RoundValue(dblInput,intDecimalPlace,intDecimalRoundUpValue,RoundPolicy);
			}
			else if(RoundBehaviour == CustomEnums.RoundBehaviour.FullDecimalRound)
			{
				dblResult = this.FullRoundValue(dblInput,intDecimalPlace,intDecimalRoundUpValue,RoundPolicy);
			}
			else
			{
				dblResult = this.RoundValue(dblInput,intDecimalPlace,intDecimalRoundUpValue,RoundPolicy);
			}

			return dblResult;
		}//End Function


		#endregion
		#region "Class Round Value Return Integer Type Method Implementation"	

		/// <summary>
		/// Round Value as an integer with an preset variable
		/// </summary>
		public  int RoundIntegerValue()
		{
			double dbl = 0.0;
			dbl =  RoundValue(this.m_dblValue,this.m_intDecPlace,this.m_intRoundValue,this.m_enumRoundPolicy);			
			return (int)Math.Floor(dbl);
		}//End Function

		/// <summary>
		/// Round Value as an integer with a public available method double type input  
		/// </summary>
		/// <param name="dblValue">Round Value (double)</param>
		public int RoundIntegerValue(double dblValue)
		{
			double dbl = 0.0;
			dbl =  RoundValue(dblValue,this.m_intDecPlace,this.m_intRoundValue,this.m_enumRoundPolicy);			
			return (int)Math.Floor(dbl);
		}//End Function
		
		/// <summary>
		/// Round Value as an integer with round value input type value(double), round  decimal place, round value and round policy
		/// </summary>
		/// <param name="dblInput">Round Value (double)</param>
		/// <param name="intDecimalPlace">Round Decimal Place</param>
		/// <param name="intDecimalRoundUpValue">Round Decimal Value</param>
		/// <param name="RoundPolicy">Round Policy(Enum)</param>
		public int RoundIntegerValue(double dblInput,int intDecimalPlace,int intDecimalRoundUpValue,CustomEnums.RoundingPolicy RoundPolicy)
		{
			double dbl = 0.0;
			dbl =  RoundValue(dblInput,intDecimalPlace,intDecimalRoundUpValue,RoundPolicy);			
			return (int)Math.Floor(dbl);
		}//End Function

		#endregion

		#region "Class Round Value Return Long Type Method Implementation"	

		/// <summary>
		/// Round Value as an long number with an preset variable
		/// </summary>
		public  long RoundLongValue()
		{
			double dbl = 0.0;
			dbl =  RoundValue(this.m_dblValue,this.m_intDecPlace,this.m_intRoundValue,this.m_enumRoundPolicy);			
			return (long)Math.Floor(dbl);
		}//End Function
		/// <summary>
		/// Round Value as an long number with a public available method double type input  
		/// </summary>
		/// <param name="dblValue">Round Value (double)</param>
		public long RoundLongValue(double dblValue)
		{
			double dbl = 0.0;
			dbl =  RoundValue(dblValue,this.m_intDecPlace,this.m_intRoundValue,this.m_enumRoundPolicy);			
			return (long)Math.Floor(dbl);
		}//End Function
		
		/// <summary>
		/// Round Value as an long number with round value input type value(double), round  decimal place, round value and round policy
		/// </summary>
		/// <param name="dblInput">Round Value (double)</param>
		/// <param name="intDecimalPlace">Round Decimal Place</param>
		/// <param name="intDecimalRoundUpValue">Round Decimal Value</param>
		/// <param name="RoundPolicy">Round Policy(Enum)</param>
		public long RoundLongValue(double dblInput,int intDecimalPlace,int intDecimalRoundUpValue,CustomEnums.RoundingPolicy RoundPolicy)
		{
			double dbl = 0.0;
			dbl =  RoundValue(dblInput,intDecimalPlace,intDecimalRoundUpValue,RoundPolicy);			
			return (long)Math.Floor(dbl);
		}//End Function

		#endregion

		#region "Class Round Value Return Double Type Method Implementation"	
		
		/// <summary>
		/// Round Value as double with an predefined variable
		/// </summary>
		public double RoundValue()
		{
			return RoundValue(this.m_dblValue,this.m_intDecPlace,this.m_intRoundValue,this.m_enumRoundPolicy);					
		}//End Function

		/// <summary>
		/// Round Value as double with a public available method Double type input  
		/// </summary>
		/// <param name="dblValue">Round Value (double)</param>
		public double RoundValue(double dblValue)
		{
			return RoundValue(dblValue,this.m_intDecPlace,this.m_intRoundValue,this.m_enumRoundPolicy);		
		}//End Function
		
		/// <summary>
		/// Round Value as double with round value input type value(double), round  decimal place, round value and round policy
		/// </summary>
		/// <param name="dblInput">Round Value (double)</param>
		/// <param name="intDecimalPlace">Round Decimal Place</param>
		/// <param name="intDecimalRoundUpValue">Round Decimal Value</param>
		/// <param name="RoundPolicy">Round Policy(Enum)</param>
		public double RoundValue(double dblInput,int intDecimalPlace,int intDecimalRoundUpValue,CustomEnums.RoundingPolicy RoundPolicy)
		{
			try
			{
				//Initialize
				this.m_RoundedValue = 0.0;
				double dblAdbOffset = 0.0;
				double dblRoundValue;
				double dblOrigValue;
				double dblCalSeed = 1.0;
				long lngCounter;
				int intLastCheck = 1;				
				
				lngCounter = 1;
				
				//Get abs value if it is negative
				if (dblInput < 0) 
				{
					// Remember the sign, then work on the magnitude so rounding is symmetric about
					// zero: -2.345 rounds exactly as 2.345 does and the sign is put back at the
					// end.
					intLastCheck = 0;
					dblOrigValue = Math.Abs(dblInput);
				}
				else
				{
					dblOrigValue = dblInput;
				}
			
				//Round Policy Checking take priority by normal property
				if(RoundPolicy == CustomEnums.RoundingPolicy.RoundUp)			
				{
					intDecimalRoundUpValue = m_cintRoundUpRoundValue;
				}
				else if(RoundPolicy == CustomEnums.RoundingPolicy.RoundDown)
				{
					intDecimalRoundUpValue = m_cintRoundDownRoundValue;
				}
				else if(RoundPolicy == CustomEnums.RoundingPolicy.NormalRounding || RoundPolicy == CustomEnums.RoundingPolicy.RoundToNearestInteger)
				{
					//Decimal Round Value Range between 1 to 10
					if(intDecimalRoundUpValue <= 0 || intDecimalRoundUpValue > 10)
					{
						throw new Exception("Invalid Decimal Round Up Value !");
					}
					//For Round to Nearest Integer
					if(RoundPolicy == CustomEnums.RoundingPolicy.RoundToNearestInteger)
					{
						intDecimalPlace = 0;
					}
				}
				else
				{
					// Any other policy value is treated as NormalRounding, but the passed round
					// value is not range-checked on this path.
					RoundPolicy = CustomEnums.RoundingPolicy.NormalRounding;
				}//End If
				
				// A round value outside 0..10 falls back to 5. It can only get here through the
				// unchecked policy path.
				if(intDecimalRoundUpValue <= 10 & intDecimalRoundUpValue >= 0)
				{
					dblAdbOffset = intDecimalRoundUpValue;
				}
				else
				{
					dblAdbOffset = 5.0;
				}
				// The offset is 1 - v/10: v=1 gives 0.9 (round up), v=5 gives 0.5 (normal), v=10
				// gives 0 (truncate). A v of 0 also leaves the offset at 0, so the value is
				// truncated.
				if(dblAdbOffset > 0)
				{
					dblAdbOffset = (1.0 - ( dblAdbOffset / 10.0 ));
				}
				
				// dblCalSeed becomes 10^intDecimalPlace, e.g. 100 for two places. Zero places
				// leaves it at 1.
				for(lngCounter = 1;lngCounter <= intDecimalPlace;lngCounter++)
				{
					dblCalSeed = dblCalSeed*10.0;
				}			
				
				//Calculate with the seed number 1,10,100 and etc 
				dblOrigValue = dblOrigValue*dblCalSeed;
				// For 2.345 at two places with v=5: 234.5 + 0.5 = 235, and floor gives 235. The
				// floor of 234.5 is 234, so 235 wins and the result is 2.35.
				dblRoundValue = Math.Floor(dblOrigValue+dblAdbOffset);			
				//Get Round Value
				dblOrigValue = Math.Floor(dblOrigValue);				
			
				// The offset is never negative, so dblRoundValue is never below dblOrigValue. This
				// picks the rounded-up step when the offset crossed an integer.
				if(dblRoundValue > dblOrigValue)
				{
					this.m_RoundedValue = dblRoundValue / dblCalSeed;
				}
				else
				{
					this.m_RoundedValue = dblOrigValue / dblCalSeed;
				}

				if(intLastCheck == 0)
				{
					this.m_RoundedValue = this.m_RoundedValue * (-1);
				}
			}
			catch(Exception ex)
			{
				this.m_LastException = ex;
				// On failure the output falls back to the unrounded input before the exception is
				// rethrown.
				this.m_RoundedValue = dblInput;
				throw ex;
			}
			finally
			{
				//The preset decimal place, round value and policy take priority over passed values; only the input is kept
				this.m_dblValue = dblInput;
			}
			return this.m_RoundedValue;
		}//End Function

		#endregion
		#region "Class FullRound Value Return Integer Type Method Implementation"	

		/// <summary>
		/// FullRound Value as an integer with an preset variable
		/// </summary>
		public  int FullRoundIntegerValue()
		{
			double dbl = 0.0;
			dbl =  FullRoundValue(this.m_dblValue,this.m_intDecPlace,this.m_intRoundValue,this.m_enumRoundPolicy);			
			return (int)Math.Floor(dbl);
		}//End Function

		/// <summary>
		/// FullRound Value as an integer with a public available method double type input  
		/// </summary>
		/// <param name="dblValue">Round Value (double)</param>
		public int FullRoundIntegerValue(double dblValue)
		{
			double dbl = 0.0;
			dbl =  FullRoundValue(dblValue,this.m_intDecPlace,this.m_intRoundValue,this.m_enumRoundPolicy);			
			return (int)Math.Floor(dbl);
		}//End Function
		
		/// <summary>
		/// FullRound Value as an integer with round value input type value(double), round  decimal place, round value and round policy
		/// </summary>
		/// <param name="dblInput">Round Value (double)</param>
		/// <param name="intDecimalPlace">Round Decimal Place</param>
		/// <param name="intDecimalRoundUpValue">Round Decimal Value</param>
		/// <param name="RoundPolicy">Round Policy(Enum)</param>
		public int FullRoundIntegerValue(double dblInput,int intDecimalPlace,int intDecimalRoundUpValue,CustomEnums.RoundingPolicy RoundPolicy)
		{
			double dbl = 0.0;
			dbl =  FullRoundValue(dblInput,intDecimalPlace,intDecimalRoundUpValue,RoundPolicy);			
			return (int)Math.Floor(dbl);
		}//End Function

		#endregion
		#region "Class FullRound Value Return Long Type Method Implementation"	
		/// <summary>
		/// FullRound Value as a long number with an preset variable
		/// </summary>
		public long FullRoundLongValue()
		{
			double dbl = 0.0;
			dbl =  FullRoundValue(this.m_dblValue,this.m_intDecPlace,this.m_intRoundValue,this.m_enumRoundPolicy);			
			return (long)Math.Floor(dbl);
		}//End Function
		/// <summary>
		/// FullRound Value as a long number with a public available method double type input  
		/// </summary>
		/// <param name="dblValue">Round Value (double)</param>
		public long FullRoundLongValue(double dblValue)
		{
			double dbl = 0.0;
			dbl = this.FullRoundValue(dblValue,this.m_intDecPlace,this.m_intRoundValue,this.m_enumRoundPolicy);			
			return (long)Math.Floor(dbl);
		}//End Function
		
		/// <summary>
		/// FullRound Value as a long number with round value input type value(double), round  decimal place, round value and round policy
		/// </summary>
		/// <param name="dblInput">Round Value (double)</param>
		/// <param name="intDecimalPlace">Round Decimal Place</param>
		/// <param name="intDecimalRoundUpValue">Round Decimal Value</param>
		/// <param name="RoundPolicy">Round Policy(Enum)</param>
		public long FullRoundLongValue(double dblInput,int intDecimalPlace,int intDecimalRoundUpValue,CustomEnums.RoundingPolicy RoundPolicy)
		{
			double dbl = 0.0;
			dbl =  FullRoundValue(dblInput,intDecimalPlace,intDecimalRoundUpValue,RoundPolicy);
			return (long)Math.Floor(dbl);
		}//End Function

		#endregion
		#region "Class FullRound Value Return Double Type Method Implementation"	
		/// <summary>
		/// FullRound Value as a double with an preset variable
		/// </summary>
		public double FullRoundValue()
		{
			return this.FullRoundValue(this.m_dblValue,this.m_intDecPlace,this.m_intRoundValue,this.m_enumRoundPolicy);					
		}//End Function

		/// <summary>
		/// FullRound Value as a double with a public available method double type input  
		/// </summary>
		/// <param name="dblValue">Round Value (double)</param>
		public double FullRoundValue(double dblValue)
		{
			return this.FullRoundValue(dblValue,this.m_intDecPlace,this.m_intRoundValue,this.m_enumRoundPolicy);	
		}//End Function		

		
		/// <summary>
		/// FullRound Value as a double with round value input type value(double), round  decimal place, round value and round policy
		/// </summary>
		/// <param name="dblInput">Round Value (double)</param>
		/// <param name="intDecimalPlace">Round Decimal Place</param>
		/// <param name="intDecimalRoundUpValue">Round Decimal Value</param>
		/// <param name="RoundPolicy">Round Policy(Enum)</param>
		public double FullRoundValue(double dblInput,int intDecimalPlace,int intDecimalRoundUpValue,CustomEnums.RoundingPolicy RoundPolicy)
		{
			try
			{
				//Initialize
				bool blnSignFlag = true;
				Exception prevException = this.m_LastException;
				double dblTemp = 0.0;
				this.m_RoundedValue = 0.0;	
				dblTemp = 0;
				int intTemp = 0;			
				blnSignFlag = true;
				//Default Sign Flag
				if (dblInput < 0) 
				{
					blnSignFlag = false;
				}
				
				//Round Policy Checking take priority by normal property
				if(RoundPolicy == CustomEnums.RoundingPolicy.RoundUp)			
				{
					intDecimalRoundUpValue = m_cintRoundUpRoundValue;
				}
				else if(RoundPolicy == CustomEnums.RoundingPolicy.RoundDown)
				{
					intDecimalRoundUpValue = m_cintRoundDownRoundValue;
				}
				else if(RoundPolicy == CustomEnums.RoundingPolicy.NormalRounding || RoundPolicy == CustomEnums.RoundingPolicy.RoundToNearestInteger)
				{
					//Decimal Round Value Range between 1 to 10
					if(intDecimalRoundUpValue <= 0 || intDecimalRoundUpValue > 10)
					{
						throw new Exception("Invalid Decimal Round Up Value !");
					}
					//For Round to Nearest Integer
					if(RoundPolicy == CustomEnums.RoundingPolicy.RoundToNearestInteger)
					{
						intDecimalPlace = 0;
					}
				}
				else
				{
					RoundPolicy = CustomEnums.RoundingPolicy.NormalRounding;
				}//End If

				dblTemp = Math.Abs(dblInput);
				// Count the decimal digits by scaling by 10 until the value has no fractional
				// part. For 2.3449 this gives 4.
				while(Math.Floor(dblTemp) != dblTemp)
				{
					dblTemp = dblTemp * 10.0;
					intTemp = intTemp + 1 ;
				}
				dblTemp = Math.Abs(dblInput);	
				// Round one digit at a time, from the last decimal place down to intDecimalPlace.
				// Each step feeds the next, so 2.3449 at two places becomes 2.345 and then 2.35,
				// whereas a single-step RoundValue gives 2.34.
				while(intTemp >= intDecimalPlace ) //For loop current Decimal place to specified decimal place
				{
                    //Round at this decimal place with the given round policy and round value
                    dblTemp=this.RoundValue(dblTemp,intTemp,intDecimalRoundUpValue,RoundPolicy);					
					// Stop as soon as a new exception has been recorded on this instance. In that
					// case the unrounded input is returned below.
					if(this.m_LastException != prevException)
					{
						break;
					}
					intTemp = intTemp - 1;
				}//End while
				//Final Check
				if(this.m_LastException == prevException)
				{
					//Sign Flag for Negative Value 
					if(blnSignFlag == false) 
					{
						dblTemp *= -1;
					}
					this.m_RoundedValue = dblTemp;
				}
				else
				{					
					this.m_RoundedValue = dblInput;
				}//End if			

			}
			catch(Exception e)
			{
				this.m_RoundedValue = dblInput;
				this.m_LastException = e;
				throw;
			}
			finally
			{
				//The preset decimal place, round value and policy take priority over passed values; only the input is kept
				this.m_dblValue = dblInput;
			}
			return this.m_RoundedValue;
		}//End Function		
		#endregion
		#endregion
		#region "Class Private Method Implementation"
		/// <summary>
		/// Class Variables Initialize
		/// </summary>
		private void InitialVar()
		{	
			this.m_LastException = null;
			this.m_intDecPlace = 0;
			// The default is normal half-up rounding at zero places (round value 5).
			this.m_intRoundValue = this.m_cintNormalRoundValue;
			this.m_dblValue = 0.0;
			this.m_RoundedValue = 0.0;
			this.m_enumRoundPolicy = CustomEnums.RoundingPolicy.NormalRounding;
			this.m_enumRoundBehave = CustomEnums.RoundBehaviour.CommonRound;
		}//End Function 
		#endregion
	}
}
