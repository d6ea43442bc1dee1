using System;
using System.Collections;
using System.ServiceProcess;
using IRemoteObjectInterface;
using Evnevia.ValueObjects.WmsCommRemoteConfigurationVO;
using Evnevia.ValueObjects.WmsConfigurationVO;

namespace Evnevia.Remote.WmsComm
{
	/// <summary>
	/// Remote wms comm object interface.
	/// </summary>
	public interface IRemoteWmsComm : IRemotingObject, IDisposable, System.Runtime.Remoting.Lifetime.ISponsor
	{
		/// <summary>
		/// Checks whether the user and password match a configured login user.
		/// </summary>
		/// <param name="user"></param>
		/// <param name="password"></param>
		/// <param name="isMD5Value"></param>
		/// <returns></returns>
		bool IsValidLoginUser(string user, string password, bool isMD5Value);
		/// <summary>
		/// Gets the user profile of the given login user.
		/// </summary>
		/// <param name="user"></param>
		/// <param name="password"></param>
		/// <param name="isMD5Value"></param>
		/// <returns></returns>
		WmsCommUserProfileVO GetConnectionUserProfileInfo(string user, string password, bool isMD5Value);
		/// <summary>
		/// Gets the MD5 hash value of the given string.
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		string GetMD5HashValue(string val);

		/// <summary>
		/// Checks whether the service exists.
		/// </summary>
		/// <param name="serviceName"></param>
		/// <returns></returns>
		bool ServiceExist(string serviceName);
		
		/// <summary>
		/// Checks whether the service is running.
		/// </summary>
		/// <param name="serviceName"></param>
		/// <returns></returns>
		bool ServiceIsStarted(string serviceName);
		
		/// <summary>
		/// Gets the controller of the service.
		/// </summary>
		/// <param name="serviceName"></param>
		/// <returns></returns>
		System.ServiceProcess.ServiceController GetServiceController(string serviceName);
		
		/// <summary>
		/// Restarts the service.
		/// </summary>
		/// <param name="serviceName"></param>
		/// <returns></returns>
		bool RestartService(string serviceName);
		
		/// <summary>
		/// Starts the service.
		/// </summary>
		/// <param name="serviceName"></param>
		/// <returns></returns>
		bool StartService(string serviceName);
		
		/// <summary>
		/// Stops the service.
		/// </summary>
		/// <param name="serviceName"></param>
		/// <returns></returns>
		bool StopService(string serviceName);
		
		/// <summary>
		/// Gets the monitored folder list.
		/// </summary>
		/// <returns></returns>
		ArrayList GetWmsMonitorFolderList();

		/// <summary>
		/// Gets the wms application configuration setting.
		/// </summary>
		/// <param name="configFile"></param>
		/// <returns></returns>
		WmsAppConfigSetting GetWmsAppConfigurationSetting(string configFile);

		/// <summary>
		/// Creates a unique date time sub folder under the given root folder.
		/// </summary>
		/// <param name="rootFolder"></param>
		/// <returns></returns>
		string CreateNewUniqueDateTimeSubFolder(string rootFolder);

		/// <summary>
		/// Gets the statistic figures between the given dates.
		/// </summary>
		/// <param name="fromDate"></param>
		/// <param name="toDate"></param>
		/// <returns></returns>
		ArrayList GetWmsStatisticFigure(DateTime fromDate, DateTime toDate);

		/// <summary>
		/// Updates the password of a configured login user.
		/// </summary>
		/// <param name="user"></param>
		/// <param name="password"></param>
		/// <param name="isMD5Value"></param>
		/// <returns></returns>
		bool UpdateLoginUserPassword(string user, string password, bool isMD5Value);

		/// <summary>
		/// Requests the object to be kept alive for the given renewal minutes.
		/// </summary>
		/// <param name="keepAlive"></param>
		/// <param name="renewalMin"></param>
		void KeepAlive(bool keepAlive, int renewalMin);

		/// <summary>
		/// Gets whether the object is kept alive.
		/// </summary>
		bool KeepAliveFlag { get; }

		/// <summary>
		/// Gets or sets the keep alive request span in minutes.
		/// </summary>
		int KeepAliveSpan { get; set; }
	}
}
