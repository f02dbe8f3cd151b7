/*
 * Creates one ItemBox row for each configured Item at startup and stacks them inside Parent. It
 * publishes itself as Instance so ButtonManager can read the name field and the rows' counts.
 * ClearName lets ButtonManager reset the name field after an order is placed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ItemManager : MonoBehaviour {

    public InputField NameField;
    public GameObject ItemBox;
    public Item[] Items;
    public RectTransform Parent;

    [HideInInspector]
    public List<RectTransform> ItemsList = new List<RectTransform>();

    /// <summary>
    /// Set in Awake, so other scripts may only use it from Start onward.
    /// </summary>
    public static ItemManager Instance;

    void Awake() {
        Instance = this;
    }

    void Start() {

        for (int i = 0; i < Items.Length; i++) {
            RectTransform box = Instantiate(ItemBox, Parent.position, Quaternion.identity, Parent).GetComponent<RectTransform>();
            ItemsList.Add(box);
            // Rows are 100 units apart: y = -10, -110, -210 for the first three items.
            box.anchoredPosition = new Vector2(0, -10 - 100 * i);
            box.GetComponent<ItemBox>().Name = Items[i].Name;
            box.GetComponent<ItemBox>().Price = Items[i].Price;
            box.GetComponent<ItemBox>().SetValues();
            // Height counts the boxes so far, so after the loop it is 110 times the item count.
            Parent.sizeDelta = new Vector2(1058.984f, 110 * (i + 1));
        }
    }

    public void ClearName() {
        NameField.text = "";
    }
}

/// <summary>
/// Serializable lets Items be filled in the inspector as name and price pairs.
/// </summary>
[System.Serializable]
public class Item {
    public string Name;
    public int Price;
}
