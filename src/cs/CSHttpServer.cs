/*
 * Sends base64-encoded protobuf bodies by HTTP POST, then polls the requests on each Tick and
 * passes the decoded reply to C# or Lua callbacks. A caller posts through one of the Post
 * overloads, which build the shared url field and hand the bytes to _Send, then registers the
 * returned request with AddListener. AddListener takes a pooled HttpListener and puts it on the
 * watch list. Tick finds finished requests, decodes the body, fires the callbacks, disposes the
 * request and returns the listener to the pool. The pool and the list exist only after _Initialize
 * has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using ProtoBuf;
using LuaInterface;

namespace cs
{
	/// <summary>
	/// Links one in-flight request to its callbacks and holds the decoded reply. Instances come
	/// from the server's pool and are reused.
	/// </summary>
	public class HttpListener
	{
		public UnityWebRequest req;
		/// <summary>
		/// Lua reads the decoded reply from this field inside the success callback, because the
		/// server clears it once the callbacks return.
		/// </summary>
		[LuaByteBuffer]
		public byte[]	 resData;
		public Action<string>   onTimeOut;
		public Action<string>   onWait;
		public Action<byte[]>    onSuccess;
		private LuaFunction m_onSuccess;
		private LuaFunction m_onWait;
		private LuaFunction m_onTimeOut;

		/// <summary>
		/// Each Lua callback property disposes the function it already holds before storing a new
		/// one. Assigning null therefore releases the Lua reference.
		/// </summary>
		public LuaFunction OnTimeOut
		{
			get {
				return m_onTimeOut;
			}
			set {
				if (m_onTimeOut != null) {
					m_onTimeOut.Dispose ();
					m_onTimeOut = null;
				}
				m_onTimeOut = value;
			}
		}
		public LuaFunction OnRespondWait
		{
			get {
				return m_onWait;
			}
			set {
				if (m_onWait != null) {
					m_onWait.Dispose ();
					m_onWait = null;
				}
				m_onWait = value;
			}
		}
		public LuaFunction OnRespondSuccess
		{
			get {
				return m_onSuccess;
			}
			set {
				if (m_onSuccess != null) {
					m_onSuccess.Dispose ();
					m_onSuccess = null;
				}
				m_onSuccess = value;
			}
		}
	}

    /// <summary>
    /// Keeps one watch list of listeners. Tick walks the list forward and removes finished entries
    /// in place.
    /// </summary>
    public class CSHttpServer : Singleton<CSHttpServer>, IUpdate
    {
		public delegate void OnRespondDelegate(byte[] rsp);
		[HideInInspector]
		public CSHttpServer.OnRespondDelegate OnRespond;
		/// <summary>
		/// Supplies the HttpListener objects. Tick releases each one back here after its request
		/// completes.
		/// </summary>
		private ObjectPool<HttpListener> m_poolListener;
        private List<HttpListener> m_listListener;

        /// <summary>
        /// Working target for _Send. Each Post overwrites it before sending, so a request goes to
        /// the URL built by the Post call that made it.
        /// </summary>
        public string url = "http://203.0.113.10:9550/register";

        /// <summary>
        /// Generic overload, hidden from Lua. Lua posts already-serialized bytes through the byte[]
        /// overload instead.
        /// </summary>
        [NoToLua]
        public UnityWebRequest Post<T>(string msgName, string a_addr, string a_port, T msg, int a_timeout = 0)
        {
            msgName = msgName.Replace("_", "/");
            url = string.Format("http://{2}:{0}/{1}", a_port, msgName, a_addr);

            // Null msg gives null data here, and Convert.ToBase64String in _Send then throws
            // ArgumentNullException.
            byte[] data = CSPacket.Serialize<T>(msg);

            return _Send(data, a_timeout);
        }

        private string m_strBaseUrl;

        public void Initialize(string a_strBaseUrl)
        {
            m_strBaseUrl = a_strBaseUrl;
        }

        public UnityWebRequest Post(string msgName, string a_addr, string a_port, byte[] msg, int a_timeout = 0)
        {
            msgName = msgName.Replace("_", "/");
            url = string.Format("http://{2}:{0}/{1}", a_port, msgName, a_addr);

            return _Send(msg, a_timeout);
        }
        /// <summary>
        /// Handles every request that reports isDone in one pass. The watch list is changed during
        /// the loop, which is why the index is stepped back after each removal.
        /// </summary>
        public void Tick(float a_fElapsed)
        {
            for (int i = 0; i < m_listListener.Count; i++)
            {
                HttpListener listener = m_listListener[i];
				if (listener!= null && listener.req != null && listener.req.isDone)
                {
                    // On error only the timeout callbacks run, and only when the error text is
                    // exactly "Request timeout". The success callbacks never run.
                    if (listener.req.isNetworkError || listener.req.isHttpError)
                    {
                        Logger.Error("网络错误----->{0}", listener.req.error);
						if ("Request timeout" == listener.req.error) {
							if(listener.OnTimeOut!=null) listener.OnTimeOut.Call ();
						if(listener.onTimeOut!=null) listener.onTimeOut (listener.req.error);
						}
                        listener.req.Dispose();
                        listener.req = null;
                    }
                    else
                    {
                        if (listener.req.downloadHandler.isDone)
                        {
                            // The body must be base64 text; anything else, such as an error page,
                            // is logged and reaches no success callback.
                            byte[] resData = null;
                            try
                            {
                                resData = System.Convert.FromBase64String(listener.req.downloadHandler.text);
                            }
                            catch (FormatException e)
                            {
                                Logger.Error("网络错误----->{0}", e.Message);
                            }
                            // Stored before the callbacks so that the Lua callback, which receives
                            // the listener itself, can read it.
                            listener.resData = resData;
                            listener.req.Dispose();
                            listener.req = null;

                            if (listener.onSuccess != null && resData != null)
                            {
                                listener.onSuccess(resData);
                            }

							if (listener.OnRespondSuccess != null && resData != null) {
								listener.OnRespondSuccess.Call(listener);
							}
						}
                    }
                    // Release, handler clearing and RemoveAt run for every finished request,
                    // whether it succeeded, failed or timed out. The i-- keeps the loop on the
                    // element that moved into slot i.
                    m_poolListener.Release(listener);
                    _RemoveListenerHandler(listener);
                    m_listListener.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// A null request or a null success callback is ignored without error. In that case nothing
        /// is watched and no pooled listener is taken.
        /// </summary>
        public void AddListener(
			UnityWebRequest a_req, 
			Action<byte[]> a_onSuccess, 
			int a_timeout = 0, 
			Action<string> a_onTimeOut = null, 
			Action<string> a_onWait = null)
        {
            // 监听。Get出去。
            if (a_req != null && a_onSuccess != null)
            {
                HttpListener listener = m_poolListener.Get();
                listener.req = a_req;
                listener.onSuccess = a_onSuccess;
                listener.onTimeOut = a_onTimeOut;
                listener.onWait = a_onWait;
                // 加入监听列表
                m_listListener.Add(listener);
            }
        }

		/// <summary>
		/// Lua overload. The callbacks are stored through the properties, so any function still
		/// held by the reused listener is disposed first.
		/// </summary>
		public void AddListener(UnityWebRequest a_req, LuaFunction a_onSuccess, int a_timeout = 0, LuaFunction a_onTimeOut=null, LuaFunction a_onWait=null)
		{
			// 监听。Get出去。
			if (a_req != null && a_onSuccess != null)
			{
				HttpListener listener = m_poolListener.Get();
				listener.req = a_req;
				listener.OnRespondSuccess = a_onSuccess;
				listener.OnTimeOut = a_onTimeOut;
				listener.OnRespondWait = a_onWait;
				// 加入监听列表
				m_listListener.Add(listener);
			}
		}

        /// <summary>
        /// Matches by reference and takes the first listener whose request is a_req. It clears that
        /// listener's callbacks and drops it from the watch list; if no listener matches, it logs
        /// an error.
        /// </summary>
        public void RemoveListener(UnityWebRequest a_req)
        {
            int index = m_listListener.FindIndex((HttpListener value) =>
            {
                return value.req == a_req;
            });

            if (index >= 0)
            {
                _RemoveListenerHandler(m_listListener[index]);
                m_listListener.RemoveAt(index);
            }
            else
            {
                Logger.Error("不存在监听");
            }
        }

        /// <summary>
        /// Setting the Lua properties to null disposes their LuaFunction objects through the
        /// setters.
        /// </summary>
        protected void _RemoveListenerHandler(HttpListener a_listener)
        {
            a_listener.onSuccess = null;
			a_listener.OnRespondSuccess = null;
            a_listener.onTimeOut = null;
			a_listener.OnTimeOut = null;
            a_listener.onWait = null;
			a_listener.OnRespondWait = null;
            a_listener.resData = null;
        }

        protected override void _Initialize()
        {
			m_poolListener = new ObjectPool<HttpListener>();
            m_listListener = new List<HttpListener>();
        }

        protected override void _Clear()
        {
        }

        /// <summary>
        /// Sends the base64 text of a_data to the current url and returns the request that was
        /// started. a_timeout is given in seconds, and UnityWebRequest treats 0 as no timeout.
        /// </summary>
        private UnityWebRequest _Send(byte[] a_data, int a_timeout)
        {
            string base64 = System.Convert.ToBase64String(a_data);
            Logger.LogEx("common", "Http base64-------------->{0}", base64);

            UnityWebRequest req = new UnityWebRequest();


            req = UnityWebRequest.Post(url, base64);
            // Assigned after Post, so this value replaces the content type that Post chose.
            req.uploadHandler.contentType = "application/json";

            req.timeout = a_timeout;
            req.SendWebRequest();

            return req;
        }
    }
}
