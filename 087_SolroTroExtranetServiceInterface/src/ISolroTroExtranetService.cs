/*
 * Declares the WCF contract for the extranet service: machine listing and credential checks by
 * auth token, per-user connection and device registration, server time and push notification.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace SolroTro.Extranet.ServiceInterface
{
	[ServiceContract]
	public interface ISolroTroExtranetService
	{
	[OperationContract]
	ServiceResponse<List<ExtranetMachine>> GetMachines(System.String _AuthToken);
	[OperationContract]
	System.Boolean CheckCredentials(System.String _AuthToken);
	[OperationContract]
	void UpdateLastConnection(System.String _UserName);
	[OperationContract]
	void RegisterDeviceForNotifications(System.String _DeviceToken, System.String _Type, System.String _UserName);
	[OperationContract]
	System.DateTime GetNTPTime();
	/// <summary>
	/// WebInvoke also makes this operation callable over HTTP.
	/// </summary>
	[OperationContract]
	[WebInvoke]
	void PushDeviceNotification();
	}
}
