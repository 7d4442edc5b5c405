/*
 * Draws a grid of on-screen buttons, each of which sends one server API call and logs the reply.
 * Every press builds a fresh GameObject, adds a ServerRequest component to it, subscribes
 * OnRequestCallBack to its ApiCallback event, and passes an eApi value, a WWWForm and the same
 * four flags to SetParam. Most forms are empty; the user update, route update and album open
 * buttons fill in fixed fields first. OnRequestCallBack receives the API type and the JSON reply,
 * logs both, and for an item list walks the entries under the "list" key.
 */
using UnityEngine;

#pragma warning disable 0168

public class server_test : MonoBehaviour {

	/// <summary>
	/// GUI.Button returns true only for the event in which the click lands, so one click sends one
	/// request, and repeated clicks create separate GameObjects and requests.
	/// </summary>
	void OnGUI(){
		if(GUI.Button(new Rect(10,10,100,100),"start up")){
			// Each request lives on its own GameObject, and this script keeps no reference to it,
			// so its lifetime is left to ServerRequest.
			GameObject request_go = new GameObject("start up");
			ServerRequest request = request_go.AddComponent<ServerRequest>();
			// The handler is attached before SetParam, so it is already in place whenever
			// ServerRequest raises ApiCallback.
			request.ApiCallback += OnRequestCallBack;
			WWWForm form = new WWWForm();
			request.SetParam(ServerRequest.eApi.start_up, form, true,true,false,false);
		}

		if(GUI.Button(new Rect(10,240,100,100),"user show")){
			GameObject request_go = new GameObject("user show");
			ServerRequest request = request_go.AddComponent<ServerRequest>();
			request.ApiCallback += OnRequestCallBack;
			WWWForm form = new WWWForm();
			request.SetParam(ServerRequest.eApi.user_show, form, true,true,false,false);
		}

		if(GUI.Button(new Rect(10,360,100,100),"user update")){
			GameObject request_go = new GameObject("user update");
			ServerRequest request = request_go.AddComponent<ServerRequest>();
			request.ApiCallback += OnRequestCallBack;
			WWWForm form = new WWWForm();
			// Sends fixed test values for the profile fields, along with a route id and an energy
			// count.
			form.AddField("first_name" , "tester");
			form.AddField("last_name" , "tester");
			form.AddField("email" , "tester@mail.example");
			form.AddField("password" , "PASSWORD_PLACEHOLDER");
			form.AddField("device" , "testdroid");
			form.AddField("select_route_id" , 2);
			form.AddField("energy" , 333);
			request.SetParam(ServerRequest.eApi.user_update, form, true,true,false,false);
		}

		if(GUI.Button(new Rect(120,10,100,100),"item list")){
			GameObject request_go = new GameObject("item list");
			ServerRequest request = request_go.AddComponent<ServerRequest>();
			request.ApiCallback += OnRequestCallBack;
			WWWForm form = new WWWForm();
			request.SetParam(ServerRequest.eApi.item_list, form, true,true,false,false);
		}

		if(GUI.Button(new Rect(120,120,100,100),"item pay")){
			GameObject request_go = new GameObject("item pay");
			ServerRequest request = request_go.AddComponent<ServerRequest>();
			request.ApiCallback += OnRequestCallBack;
			WWWForm form = new WWWForm();
			request.SetParam(ServerRequest.eApi.item_pay, form, true,true,false,false);
		}

		if(GUI.Button(new Rect(240,10,100,100),"route update")){
			GameObject request_go = new GameObject("route add");
			ServerRequest request = request_go.AddComponent<ServerRequest>();
			request.ApiCallback += OnRequestCallBack;
			WWWForm form = new WWWForm();
			// Posts a route id, a line number, that line's text and an energy value; the text is
			// non-ASCII, and WWWForm encodes string fields as UTF-8 by default.
			form.AddField("route_id",59);
			form.AddField("line",111);
			form.AddField("line_text","山田太郎ですが何か？");
			form.AddField("energy",123);
			request.SetParam(ServerRequest.eApi.user_route_update, form, true,true,false,false);
		}

		if(GUI.Button(new Rect(240,120,100,100),"route show")){
			GameObject request_go = new GameObject("route show");
			ServerRequest request = request_go.AddComponent<ServerRequest>();
			request.ApiCallback += OnRequestCallBack;
			WWWForm form = new WWWForm();
			request.SetParam(ServerRequest.eApi.user_route_show, form, true,true,false,false);
		}

		if(GUI.Button(new Rect(360,10,100,100),"album open")){
			GameObject request_go = new GameObject("album open");
			ServerRequest request = request_go.AddComponent<ServerRequest>();
			request.ApiCallback += OnRequestCallBack;
			WWWForm form = new WWWForm();
			// Only names the album to open, here id 37.
			form.AddField("album_id",37);
			request.SetParam(ServerRequest.eApi.user_album_open, form, true,true,false,false);
		}

		if(GUI.Button(new Rect(360,120,100,100),"album show")){
			GameObject request_go = new GameObject("album show");
			ServerRequest request = request_go.AddComponent<ServerRequest>();
			request.ApiCallback += OnRequestCallBack;
			WWWForm form = new WWWForm();
			request.SetParam(ServerRequest.eApi.user_album_show, form, true,true,false,false);
		}

		if(GUI.Button(new Rect(480,10,100,100),"invite show")){
			GameObject request_go = new GameObject("invite show");
			ServerRequest request = request_go.AddComponent<ServerRequest>();
			request.ApiCallback += OnRequestCallBack;
			WWWForm form = new WWWForm();
			request.SetParam(ServerRequest.eApi.invite_show, form, true,true,false,false);
		}

		if(GUI.Button(new Rect(480,120,100,100),"invite received")){
			GameObject request_go = new GameObject("invite show");
			ServerRequest request = request_go.AddComponent<ServerRequest>();
			request.ApiCallback += OnRequestCallBack;
			WWWForm form = new WWWForm();
			request.SetParam(ServerRequest.eApi.invite_received, form, true,true,false,false);
		}

		if(GUI.Button(new Rect(600,10,100,100),"share show")){
			GameObject request_go = new GameObject("share show");
			ServerRequest request = request_go.AddComponent<ServerRequest>();
			request.ApiCallback += OnRequestCallBack;
			WWWForm form = new WWWForm();
			request.SetParam(ServerRequest.eApi.share_show, form, true,true,false,false);
		}

		if(GUI.Button(new Rect(600,120,100,100),"share received")){
			GameObject request_go = new GameObject("share received");
			ServerRequest request = request_go.AddComponent<ServerRequest>();
			request.ApiCallback += OnRequestCallBack;
			WWWForm form = new WWWForm();
			request.SetParam(ServerRequest.eApi.share_received, form, true,true,false,false);
		}
	}

	/// <summary>
	/// All requests share this handler, so apiType is what tells which call answered.
	/// </summary>
	void OnRequestCallBack(ServerRequest.eApi apiType,JSONObject json){
		Debug.Log(string.Format("request {0} callback...",apiType));
		Debug.Log(json);
		switch(apiType){
		case ServerRequest.eApi.item_list:
			//item list
			JSONObject items = json["list"];
			foreach(JSONObject item in items.list){
				Debug.Log(item.ToString());
				if(item["item_type"].str == "recover_stamina"){
				}
			}
			break;
		// Other API types are only logged above.
		default:
			break;
		}
	}
}
