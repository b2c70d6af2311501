/*
 * On its first enable only, spawns _ItemCount copies of the item prefab under the parent, stacks
 * them by _Gap, and gives each a shop index starting at 9; later enables leave the list alone.
 */
using UnityEngine;

public class GoldItemManager : MonoBehaviour
{
    [SerializeField]
    private GameObject _ItemParentTr;
    [SerializeField]
    private GameObject _ItemPref;
    [SerializeField]
    private float _Gap = -140;
    [SerializeField]
    private int _ItemCount = 5;
    
    private bool _IsFirstInit;
    
    void OnEnable()
    {
        if (_IsFirstInit == false)
        {
            // With the default count the indices are 9 to 13, and y uses the raw index, so the
            // first item sits at 9 * -140 = -1260.
            for (int t_Index = 9; t_Index < 9 + _ItemCount; t_Index++)
            {
                GameObject t_ItemObj = NGUITools.AddChild(_ItemParentTr, _ItemPref);
                t_ItemObj.transform.localPosition = new Vector3(0f, t_Index * _Gap, 0f);
                t_ItemObj.GetComponent<ShopGold>().Init(t_Index);
            }
            // If the parent has a UIGrid, it rearranges the children and replaces these positions.
            if (_ItemParentTr.GetComponent<UIGrid>() != null)
            {
                _ItemParentTr.GetComponent<UIGrid>().Reposition();
            }

            _IsFirstInit = true;
        }
    }
}
