/*
 * Delegate types the model raises to the forms. Two of them return a bool, which the handler gives
 * back to the model as its answer. The others return nothing, so their handlers can only react.
 */
using System.Net;
using DSS.UpdateManagerLibrary;

namespace UpdateManager
{
	// UpdateManagerModel のイベントハンドラ
	public delegate bool DownloadConfimEventHandler(ModuleInformation info, string language, string descriptionFilePath, string styleSheetFilePath);
	public delegate bool PreFirmwareUpdateEventHandler(Device device, FirmwareInformation firmInfo);
	public delegate void BeginFirmwareUpdateEventHandler(Device device);
	public delegate void EndFirmwareUpdateEventHandler(Device device, bool success);
	public delegate void DownloadNothingEventHandler(bool isSoftware, bool autoCheck);
	public delegate void ModuleDeletedEventHandler(string hash);
	public delegate void DownloadErrorEventHandler(WebExceptionStatus webExpStatus, bool autoCheck);
}
