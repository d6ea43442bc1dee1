// Stand-in for the CDO for Windows 2000 COM library (cdosys.dll, Windows only): the two enums that the
// suite names, with CDO's values.
namespace CDO
{
	/// <summary>How the SMTP server is logged on to (configuration field smtpauthenticate).</summary>
	public enum CdoProtocolsAuthentication
	{
		cdoAnonymous = 0,
		cdoBasic = 1,
		cdoNTLM = 2
	}

	/// <summary>How a message is sent (configuration field sendusing).</summary>
	public enum CdoSendUsing
	{
		cdoSendUsingPort = 2
	}
}
