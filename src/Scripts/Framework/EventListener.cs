/*
 * A singleton event hub in which handlers register under an event name. DispatchEvent wraps the
 * value in one EventBase and calls that name's handlers in the order they were registered, so a
 * handler registered twice runs twice. An unknown event name does nothing.
 */
using System.Collections.Generic;

/// <summary>
/// 事件:事件值
/// </summary>
public class EventBase
{
	public object eventValue;

	public EventBase(object eventValue)
	{
		this.eventValue = eventValue;
	}
}

/// <summary>
/// 事件名
/// </summary>
public class EventDefine
{
	public const string EventShowedVedio = "EventShowedVedio";//看完视频
}

public delegate void EventCallBack(EventBase eb);

/// <summary>
/// 事件中心:按事件名注册,派发给所有注册的处理函数
/// </summary>
public class EventListener
{
	private static EventListener instance;
	public static EventListener Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new EventListener();
			}
			return instance;
		}
	}

	private Dictionary<string, List<EventCallBack>> handlerDic = new Dictionary<string, List<EventCallBack>>();

	public void RegistEventListener(string eventName, EventCallBack handler)
	{
		if (!handlerDic.ContainsKey(eventName))
		{
			handlerDic.Add(eventName, new List<EventCallBack>());
		}
		handlerDic[eventName].Add(handler);
	}

	public void UnregistEventListener(string eventName, EventCallBack handler)
	{
		if (handlerDic.ContainsKey(eventName))
		{
			handlerDic[eventName].Remove(handler);
		}
	}

	public void DispatchEvent(string eventName, object eventValue = null)
	{
		if (!handlerDic.ContainsKey(eventName))
		{
			return;
		}
		//已销毁的脚本不再收到事件
		handlerDic[eventName].RemoveAll(h => h.Target is UnityEngine.Object && (UnityEngine.Object)h.Target == null);
		EventBase eb = new EventBase(eventValue);
		// The loop runs over a copy, so a handler that registers or unregisters during dispatch
		// does not disturb it.
		List<EventCallBack> handlers = new List<EventCallBack>(handlerDic[eventName]);
		for (int i = 0; i < handlers.Count; i++)
		{
			handlers[i](eb);
		}
	}
}
