#region Namespace
using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Text.RegularExpressions;
using Common.StringHelper;
using log4net;
#endregion

namespace Common.CommandLineHelper
{
	#region "Documentation Comments"
	/// <Summary>This Class is used to parse the command line argumenst passed into an application</Summary>
	/// <Remarks>Argument names may be proceeded by the (-), (--), (/) or no (-,--,/) 
	/// characters or no marks at all.  
	/// <LI>The argument names are not case sensitive.</LI>
	/// <LI>Argument values may be optionally surrounded by (')&lt;apostrophe&gt; and (")&lt;quote&gt; but if there are any spaces in the
	/// value then it MUST be surrounded by apostrophe's or quotes.</LI>
	/// <LI>Arguments may be seperated by the equals sign (=) or a colon (:)</LI>
	/// <LI>If the argument has no value then you must set an empty string in the call to
	/// constructor's Args parameter(default value: "")</LI>
	/// </Remarks>
	#endregion
	[Serializable]
	public sealed class CommandLineArguments : IDisposable
	{
		#region IDisposable Member

		/// <summary>
		/// <para> 
		/// Release all the acquire resources
		/// </para>
		/// <para lang="en-US"> 
		/// Release all resources acquired by this instance of the class.
		/// </para> 
		/// </summary>
		public void Dispose()
		{
			// Dispose swallows every exception, so a failure while clearing never reaches the
			// caller.
			try
			{
				Dispose(true);
			}
			catch{}
		}

		#endregion

		#region Log4Net Declaration
		/// <summary>
		/// One logger per declaring type.
		/// </summary>
		private ILog iLog = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
		#endregion

		#region Data Member
		/// <summary>
		/// StringDictionary stores keys in lower case, so lookups by switch name ignore case.
		/// </summary>
		private StringDictionary Parameters = null;
		#endregion

		#region "Public member functions-------------------------------------"

		/// <summary>
		/// <para> 
		/// Retrieve a parameter value if it exists 
		/// this[param] indexer property - overload member index.
		/// </para>
		/// <para lang="en-US"> 
		/// Retrieve a parameter value if it exists 
		/// (overload member access via [] operator(indexer property))
		/// </para> 
		/// <param name ="Param">Parameter index value</param>
		/// </summary>
		public string this[string Param]
		{
			get
			{
				// A switch that was never given reads as String.Empty. A switch given without a
				// value reads as "true".
				if(Parameters != null && Parameters.Count > 0)
					if(Parameters.ContainsKey(Param)) return(Parameters[Param]);
					else return(String.Empty);
				else return(String.Empty);
			}
		}
		#endregion

		#region "Comman Routines-----------------------------------------------------"

		/// <summary>
		/// <para>
		/// Dispose / release all locally acquired resources
		/// </para>
		/// <para lang="en-US">
		/// Dispose / release all locally acquired resources
		/// </para>
		/// <param name="Disposing">clear all unmanaged resources</param>
		/// </summary>
		private void Dispose(bool Disposing)
		{
			// After this runs, Parameters is null and the indexer returns String.Empty for every
			// name.
			try
			{
				if(Parameters != null)
				{
					this.Parameters.Clear();
					this.Parameters = null;
				}
				if(iLog != null) iLog = null;
			}
			catch{}
			finally
			{
				try
				{
					if(Disposing) 
					{
						// Only an explicit Dispose suppresses finalization. The finalizer passes
						// false, so it never calls the GC methods.
						GC.SuppressFinalize(this);
						GC.Collect();
					}
				}
				catch{}
			} 
		}


		/// <summary>
		/// <para>
		/// Initial object variables
		/// </para>
		/// <para lang="en-US">
		/// Initial object variables
		/// </para>
		/// </summary>
		private void Initialize()
		{
			
		}	

		#endregion

		#region "Destructors"

		/// <SUMMARY>
		/// <para> 
		/// Dispose / release all locally acquired resources (by invoking Dispose(false))
		/// </para>
		/// <para lang="en-US"> 
		/// Dispose / release all locally acquired resources
		/// </para> 
		/// </SUMMARY>
		~CommandLineArguments()
		{
			try
			{
				this.Dispose(false);	
			}
			catch{}
		}
		#endregion

		#region "Constructors"

		/// <summary>
		/// <para> 
		/// CommandLineParser with <See cref="Common.CommandLineHelper.CommandLineArguments.Parameters">Parameters</See> parameter - overloaded constructor to
		/// create CommandLineParser object
		/// </para>
		/// <para lang="en-US"> 
		/// CommandLineParser with <See cref="Common.CommandLineHelper.CommandLineArguments.Parameters">Parameters</See> parameter - overloaded constructor to
		/// create CommandLineParser object
		/// </para> 
		/// <param name ="Args">Command Line Argument (one or more) passed by the user</param>
		/// </summary>
		public CommandLineArguments(String[] Args)
		{	

			Initialize();
			Parameters = new StringDictionary();
			// With null or empty Args the dictionary stays empty, and every lookup returns
			// String.Empty.
			if(Args != null && Args.Length  > 0)
			{
				// Splits on a leading "-", "--" or "/" and on any "=" or ":". "--name=value" gives
				// "", "name", "value". "-flag" gives "", "flag". A bare "value" stays one part.
				Regex SplitterPattern			= new Regex("^-{1,2}|^/|=|:",
					RegexOptions.IgnoreCase|RegexOptions.Compiled);
				// Strips at most one leading and one trailing quote or apostrophe. "'a b'" becomes
				// a b.
				Regex RemoverPattern			= new Regex("^['\"]?(.*?)['\"]?$",
					RegexOptions.IgnoreCase|RegexOptions.Compiled);
				string Param = String.Empty;
				string[] Splitter;
				foreach (string Txt in Args)
				{
					// The limit of 3 keeps later separators inside the value. "/path:C:\x" gives
					// "", "path", "C:\x".
					// While a switch waits for its value, an unprefixed token is taken whole as that value.
					Splitter = (!CheckNullEmptyString.IsNullEmptyString(Param) && !Regex.IsMatch(Txt, "^(-|/)"))
						? new string[] { Txt } : SplitterPattern.Split(Txt,3);
					switch(Splitter.Length)
					{
						// A bare token is the value of the pending switch. With no switch pending,
						// the token is dropped.
						case 1:
							if(!CheckNullEmptyString.IsNullEmptyString(Param)) //Match found...
							{
								// The first value given for a name wins. Later repeats of that
								// name are ignored.
								if (!Parameters.ContainsKey(Param))
								{ //add if (and only if) not already in it! :)
									Splitter[0] = RemoverPattern.Replace(Splitter[0], "$1"); 
									Parameters.Add(Param, Splitter[0]);
								} //fi
								// Clearing Param means a second bare token is not taken as another
								// value for the same switch.
								Param = String.Empty;
							}//Fi: not NUllORemptyString(param)

						break;
						// A new switch begins. A pending switch that got no value is stored as
						// "true".
						case 2:

							if(!CheckNullEmptyString.IsNullEmptyString(Param))
                        
								if(!Parameters.ContainsKey(Param))
									Parameters.Add(Param, "true");
                       
							Param = Splitter[1];                        
                       
							// An unprefixed name=value token gives the name and its value together.
							if(!CheckNullEmptyString.IsNullEmptyString(Splitter[0]))
							{
								if(!Parameters.ContainsKey(Splitter[0]))
									Parameters.Add(Splitter[0], RemoverPattern.Replace(Splitter[1], "$1"));
								Param = String.Empty;
							}
						break;
						// Name and value arrived in one token. Any pending switch without a value
						// is stored as "true" first.
						case 3:

							if(!CheckNullEmptyString.IsNullEmptyString(Param))
                        
								if(!Parameters.ContainsKey(Param))
									Parameters.Add(Param, "true");

							Param = Splitter[1];
							//If there's a good chance that the param value had a space in them, therefore
							//they had to be enclosed in a qoute or apostrophe.
							if (!Parameters.ContainsKey(Param))
							{ //add if (and only if) not already in it! :)
								Splitter[2] = RemoverPattern.Replace(Splitter[2], "$1");
								Parameters.Add(Param, Splitter[2]);
							} //fi
							Param = String.Empty;
						break;

						// Split with a limit of 3 yields one to three parts.
						default:
							break;
					}
				}//End of For

				// Check for and make sure to add last parameter added to the collection.
				if(!CheckNullEmptyString.IsNullEmptyString(Param))
					if(!Parameters.ContainsKey(Param))
						Parameters.Add(Param, "true"); 

			} //End Of if..[if(Args != null && Args.Length  > 0)]

		} //End OF CommandLineParser Constructor.....

		#endregion

	} //End Of Class CommandLineParser

}
