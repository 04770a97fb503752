/*
 * Holds a reference to a market panel object; its Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarketPanel : MonoBehaviour
{
    public GameObject marketPanel;

    void Start()
    {

    }

    void Update()
    {

    }


}
