/*
 * At start, loads a JSON text resource named by ScriptFileName from the AdventureData folder, maps
 * it to an AdventureData array and converts the first entry.
 */
using UnityEngine;

using Torsato.Lib;
using Torsato.Adventure;

using LitJson;

public class script_load : MonoBehaviour {

	public string ScriptFileName = string.Empty;

	// Use this for initialization
	void Start () {
		TextAsset dataAssetText = Resources.Load("AdventureData/"+ScriptFileName) as TextAsset;
		AdventureData[]  AdventureDataList = JsonMapper.ToObject<AdventureData[]>(dataAssetText.text);
		AdventureDataList[0].ScriptConvert_NewFormat();
	}
}
