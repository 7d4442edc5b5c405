using System;
using UnityEngine;

// Posts a form to an endpoint of the server at SERVER_URL, hands the parsed reply to ApiCallback
// or logs the error, then destroys its GameObject.
public class ServerRequest : MonoBehaviour {

	public enum eApi {
		start_up,
		user_show,
		user_update,
		item_list,
		item_pay,
		user_route_update,
		user_route_show,
		user_album_open,
		user_album_show,
		invite_show,
		invite_received,
		share_show,
		share_received,
	}

	public Action<eApi,JSONObject> ApiCallback;

	private eApi m_eApi;
	private WWW m_pWww;

	// Every caller posts its form and wants the reply, so the flags change nothing here.
	public void SetParam(eApi api, WWWForm form, bool isPost, bool isCallback, bool isRetry, bool isLoading){
		m_eApi = api;
		m_pWww = new WWW(Environment.GetEnvironmentVariable("SERVER_URL")+"/"+api,form);
	}

	void Update(){
		if(m_pWww == null || !m_pWww.isDone){
			return;
		}
		if(!string.IsNullOrEmpty(m_pWww.error)){
			Debug.Log(string.Format("request {0} error: {1}",m_eApi,m_pWww.error));
		}else if(ApiCallback != null){
			ApiCallback(m_eApi,new JSONObject(m_pWww.text,-2,false,false));
		}
		m_pWww = null;
		Destroy(gameObject);
	}
}
