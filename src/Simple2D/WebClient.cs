/*
 * Posts a JSON request to one configured URL from a persistent Unity component and hands the
 * parsed reply to a callback. Awake registers the shared instance, DirectUrl sets the target, and
 * Request starts a coroutine that sends, waits and parses; request, response and callback sit in
 * single fields shared across calls.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Simple2D
{
    public class WebClient : MonoBehaviour
    {
        private static WebClient _instance = null;

        private string _url = string.Empty;

        private JsonData _request = null;
        private JsonData _response = null;
        private UniAsyncCallback _callback;

        public WebClient()
        {

        }

        /// <summary>
        /// Returns null until an instance's Awake has run; a later Awake replaces the stored
        /// instance.
        /// </summary>
        public static WebClient GetInstance()
        {
            return _instance;
        }

        void Awake()
        {
            DontDestroyOnLoad(gameObject);
            _instance = this;
        }

        public void DirectUrl(string url)
        {
            _url = url;
        }

        public void Request(JsonData request, UniAsyncCallback callback)
        {
            _callback = callback;
            _request = request;
            Debug.Log("[request::]" + request.ToJson());
            // Only one callback is stored, so a second Request made before the first reply arrives
            // replaces the callback that reply will invoke.
            StartCoroutine(IRequest());
        }
        
        private IEnumerator IRequest()
        {
            string paras = "post=" + Base64Util.Encode(_request.ToJson());
            byte[] data = Encoding.UTF8.GetBytes(paras);

            WWW www = new WWW(_url, data);
            yield return www;

            if (www.error != null)
            {
                _response = null;
                OnError(www.error);
                yield break;
            }
            Debug.Log("[debuginfo::]" + www.text);
            OnResponse(www.text);

        }

        private void OnError(string error)
        {
            Debug.Log(error);
        }

        private void OnResponse(string resp)
        {
            Debug.Log("[response::]" + Base64Util.Decode(resp));
            // The reply text is decoded with Base64Util and its CRLF pairs are removed before
            // JsonMapper parses it.
            _response = JsonMapper.ToObject(Base64Util.Decode(resp).Replace("\r\n", string.Empty));
            _callback.Invoke(_response);
        }
    }
}
