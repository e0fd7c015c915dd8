/*
 * Gives this UILabel the font of one shared font prefab kept under the ResManager object. On each
 * enable the prefab is looked up by sObjName. If it is missing, it is instantiated from
 * AtlasPrefab, renamed, parented under ResManager and deactivated, so later enables reuse that
 * single instance.
 */
using UnityEngine;
using AssemblyCSharp;

public class InitUILabelFont : MonoBehaviour
{
    GameObject ResManager;
    public string sObjName = "fontprefab";
    public string sPrefabName = "fontprefab";
    private string gameobjPath=string.Empty;

    // Use this for initialization
	void Start () {
	
	}
	
    void OnEnable()
    {
        ResManager = GameObject.Find("ResManager");
        GameObject tempfont;
        Transform tempfonttrans = ResManager.transform.FindChild(this.sObjName);
        if (tempfonttrans == null)
        {
            tempfont = (GameObject)Instantiate(ResOldBeanBasic.getAsset("AtlasPrefab/"+this.sObjName));
            tempfont.name = this.sObjName;
            tempfont.transform.parent = ResManager.transform;
            tempfont.SetActive(false);
        }
        else
        {
            tempfont = tempfonttrans.gameObject;
        }
        this.gameObject.GetComponent<UILabel>().font = tempfont.GetComponent<UILabel>().font;
    }
}
