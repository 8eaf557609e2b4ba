using System;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;

public static class ServiceHelper
{
	public static ServiceHelper.ServiceResult ControlService(string serviceName, string displayName, bool showMessages)
	{
		return ServiceHelper.ControlService(serviceName, displayName, true, showMessages);
	}

	private static ServiceHelper.ServiceResult ControlService(string serviceName, string displayName, bool checkStatus, bool showMessages)
	{
		ServiceHelper.Log(LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb\u3052\u22d5", 2) + displayName + LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb", 2));
		if (!string.IsNullOrEmpty(serviceName))
		{
			ServiceController serviceController = ServiceHelper.FindService(serviceName);
			if (serviceController != null)
			{
				if (checkStatus && serviceController.Status == ServiceControllerStatus.Stopped)
				{
					ServiceHelper.Log(ServiceHelper.logPrefix + LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb\u3052\u22d5", 2) + displayName + LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb", 2));
					ServiceHelper.Log(ServiceHelper.logPrefix + LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb", 2));
					return ServiceHelper.ServiceResult.Failed;
				}
				string message = "";
				try
				{
					ServiceHelper.StopService(serviceController, displayName);
					ServiceHelper.StartService(serviceController, displayName);
					message = LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb\u3052\u22d5", 2) + displayName + LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb", 2);
					ServiceHelper.Log(message);
					if (showMessages)
					{
						MessageBox.Show(message, LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb", 2), MessageBoxButtons.OK);
					}
					return ServiceHelper.ServiceResult.Cancelled;
				}
				catch (Exception ex)
				{
					ServiceHelper.LogError(null, LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb\u3052\u22d5", 2) + displayName + LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb", 2));
					ServiceHelper.LogError(null, ServiceHelper.logPrefix + LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb", 2) + ex.Message);
					if (ex.InnerException != null && ex.InnerException.Message != null)
					{
						ServiceHelper.LogError(null, ServiceHelper.detailPrefix + ex.InnerException.Message);
					}
					if (showMessages)
					{
						message = LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb\u3052\u22d5", 2) + displayName + LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb", 2);
						message = message + LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb", 2) + ex.Message;
						MessageBox.Show(message, LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb", 2), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					return ServiceHelper.ServiceResult.Succeeded;
				}
			}
			else
			{
				ServiceHelper.Log(ServiceHelper.logPrefix + LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb", 2));
			}
		}
		else
		{
			ServiceHelper.Log(ServiceHelper.logPrefix + LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb", 2));
			return ServiceHelper.ServiceResult.Succeeded;
		}
		return ServiceHelper.ServiceResult.Stopped;
	}

	public static ServiceController FindService(string serviceName)
	{
		try
		{
			foreach (ServiceController serviceController in ServiceController.GetServices())
			{
				if (string.Compare(serviceController.ServiceName, serviceName, true) == 0)
				{
					return serviceController;
				}
			}
		}
		catch
		{
		}
		return null;
	}

	private static void StopService(ServiceController serviceController, string displayName)
	{
		ServiceHelper.Log(ServiceHelper.logPrefix + LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb\u3052\u22d5", 6) + displayName + LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb", 6));
		if (serviceController != null)
		{
			if (serviceController.Status == ServiceControllerStatus.Stopped)
			{
				ServiceHelper.Log(ServiceHelper.detailPrefix + LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb", 6));
				return;
			}
			serviceController.Stop();
			int i = 0;
			int maxPolls = 40;
			while (serviceController.Status != ServiceControllerStatus.Stopped && i < maxPolls)
			{
				Thread.Sleep(250);
				serviceController.Refresh();
				i++;
			}
			if (i >= maxPolls)
			{
				throw new System.TimeoutException(LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb", 6));
			}
		}
	}

	private static void StartService(ServiceController serviceController, string displayName)
	{
		ServiceHelper.Log(ServiceHelper.logPrefix + LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb\u3052\u22d5", 12) + displayName + LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb", 12));
		if (serviceController != null)
		{
			serviceController.Start();
			int i = 0;
			int maxPolls = 40;
			while (serviceController.Status == ServiceControllerStatus.Stopped && i < maxPolls)
			{
				Thread.Sleep(250);
				serviceController.Refresh();
				i++;
			}
			if (i >= maxPolls)
			{
				throw new System.TimeoutException(LiteralProvider.b("\u1946\uf139\ua0d4\ua4b7\u96b8\ud5fb", 12));
			}
		}
	}

	public static void AddHandler(ServiceHelper.ChangeHandler value)
	{
		ServiceHelper.ChangeHandler current = ServiceHelper.handlers;
		ServiceHelper.ChangeHandler previous;
		do
		{
			previous = current;
			ServiceHelper.ChangeHandler combined = (ServiceHelper.ChangeHandler)Delegate.Combine(previous, value);
			current = Interlocked.CompareExchange<ServiceHelper.ChangeHandler>(ref ServiceHelper.handlers, combined, previous);
		}
		while (current != previous);
	}

	public static void RemoveHandler(ServiceHelper.ChangeHandler value)
	{
		ServiceHelper.ChangeHandler current = ServiceHelper.handlers;
		ServiceHelper.ChangeHandler previous;
		do
		{
			previous = current;
			ServiceHelper.ChangeHandler remaining = (ServiceHelper.ChangeHandler)Delegate.Remove(previous, value);
			current = Interlocked.CompareExchange<ServiceHelper.ChangeHandler>(ref ServiceHelper.handlers, remaining, previous);
		}
		while (current != previous);
	}

	private static void RaiseChanged(LogEntry entry)
	{
		try
		{
			if (entry != null)
			{
				ServiceHelper.ChangeHandler handler = ServiceHelper.handlers;
				if (handler != null)
				{
					handler.Invoke(null, entry);
				}
			}
		}
		catch
		{
		}
	}

	private static void Publish(LogEntry entry)
	{
		ServiceHelper.RaiseChanged(entry);
	}

	private static void Log(string message)
	{
		ServiceHelper.Publish(new LogEntry(LogLevel.Information, message));
	}

	private static void LogError(object sender, string message)
	{
		ServiceHelper.Publish(new LogEntry(sender, LogLevel.Error, message));
	}

	static ServiceHelper()
	{
		ServiceHelper.logPrefix = LiteralProvider.b("\u3344\u5aea\ue17e\uac38\ubd24\u3eab\u8018\udc43\u2b18", 8);
		ServiceHelper.detailPrefix = LiteralProvider.b("\u332e\u5abf\ue164\uac3a\ubd0b\u3eaa\u8063\udc63\u2b0a\u0018\u3353\u5aea\ue17e\uac38\ubd17\u3eab\u8063\udc63\u2b18\u2925\u0879", 8);
	}

	private static string logPrefix;

	private static string detailPrefix;

	private static ServiceHelper.ChangeHandler handlers;

	public enum ServiceResult
	{
		Succeeded,
		Stopped,
		Failed,
		Cancelled
	}

	public delegate void ChangeHandler(object sender, LogEntry entry);
}
