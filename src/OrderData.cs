/*
 * Loads the bundled GameData text from Resources in Start and parses it with LitJson into
 * jsonObject, shared through the first instance registered in Awake.
 */
using UnityEngine;
using LitJson;

public class OrderData : MonoBehaviour
{

    //JSON creation...
    public static OrderData instance;
    public JsonData jsonObject;
    public string jsonString;
   
    void Start()
    {
        TextAsset assetTempDataReader = (TextAsset)Resources.Load("GameData");
        jsonString = assetTempDataReader.text;
        jsonObject = JsonMapper.ToObject(jsonString);
    }

    void Awake()
    {
        if(instance == null)
        {
            instance = this; 
        }
    }

}
