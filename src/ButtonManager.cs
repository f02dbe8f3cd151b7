/*
 * Keeps a list of customer orders with a running total and a combined item summary. AddOrder reads
 * the name field and the current item counts from ItemManager's rows. It then spawns an order row
 * with the price sum and every item whose count is above zero, and resets the name and counts.
 * Each frame, Update adds up Pays over all orders and tallies item counts by name to rebuild both
 * labels. UpdateList stacks the rows and resizes their container, and NameBox calls it when a row
 * is deleted.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ButtonManager : MonoBehaviour {

    /// <summary>
    /// Prefab spawned once per order; it must carry a NameBox component.
    /// </summary>
    public GameObject Order;
    public RectTransform Parent;
    public Text Total, FullOrderText;

    [HideInInspector]
    public List<RectTransform> orders = new List<RectTransform>();
    /// <summary>
    /// Row being built inside AddOrder; UpdateList sets it back to null.
    /// </summary>
    RectTransform order;

    public static ButtonManager Instance;

	void Awake() {
        Instance = this;
	}

    void Start() {

        // Runs in Start so ItemManager.Instance, set in Awake, exists; item names must be unique
        // because Dictionary.Add throws on a repeated key.
        for (int i = 0; i < ItemManager.Instance.Items.Length; i++) {
            ItemDictionary.Add(ItemManager.Instance.Items[i].Name, 0);
        }
    }

    string FullOrder = "";
    Dictionary<string, int> ItemDictionary = new Dictionary<string, int>();

    void Update() {

        int total = 0;

        for (int i = 0; i < orders.Count; i++) {
            total += orders[i].gameObject.GetComponent<NameBox>().Pays;
        }

        FullOrder = "";

        // Counts are zeroed every frame before tallying, otherwise they would grow frame after
        // frame.
        for (int i = 0; i < ItemManager.Instance.Items.Length; i++) {
            ItemDictionary[ItemManager.Instance.Items[i].Name] = 0;
        }

        for (int i = 0; i < orders.Count; i++) {
            for (int j = 0; j < orders[i].GetComponent<NameBox>().OrderedItems.Count; j++) {
                // Names come from ItemBox.Name, which ItemManager copies from Items, so each key
                // is already in the dictionary.
                ItemDictionary[orders[i].GetComponent<NameBox>().OrderedItems[j].GetName()] += orders[i].GetComponent<NameBox>().OrderedItems[j].GetCount();
            }
        }

        // Orders with 2 and 1 of an item named Tea give "3x Tea," here, and the trailing comma is
        // cut below.
        foreach (KeyValuePair<string, int> item in ItemDictionary) {
            if (item.Value > 0) {
                FullOrder += item.Value + "x " + item.Key + ",";
            }
        }

        // With no ordered items the string is empty, and Remove(-1) would throw.
        if (FullOrder.Length > 0) {
            FullOrder = FullOrder.Remove(FullOrder.Length - 1);
        }

        FullOrderText.text = FullOrder;

        Total.text = "Total: " + total;
    }

    public void AddOrder() {

        if (ItemManager.Instance.NameField.text == "") {
            return;
        }

        order = Instantiate(Order, Parent.position, Quaternion.identity, Parent).GetComponent<RectTransform>();

        order.gameObject.GetComponent<NameBox>().Name = ItemManager.Instance.NameField.text;

        int pays = 0;

        // Price times count summed over all rows, e.g. 2 at price 3 plus 1 at price 5 gives 11.
        for (int i = 0; i < ItemManager.Instance.ItemsList.Count; i++) {
            pays += ItemManager.Instance.ItemsList[i].gameObject.GetComponent<ItemBox>().Price * ItemManager.Instance.ItemsList[i].gameObject.GetComponent<ItemBox>().Count;
        }

        order.gameObject.GetComponent<NameBox>().Pays = pays;
        order.gameObject.GetComponent<NameBox>().SetValue();


        for (int i = 0; i < ItemManager.Instance.ItemsList.Count; i++) {
            if(ItemManager.Instance.ItemsList[i].GetComponent<ItemBox>().Count > 0) {
                order.gameObject.GetComponent<NameBox>().OrderedItems.Add(new OrderedItem(ItemManager.Instance.ItemsList[i].GetComponent<ItemBox>().Name, ItemManager.Instance.ItemsList[i].GetComponent<ItemBox>().Count));
            }
        }

        // Name and counts are reset only after they have been copied into the new order.
        ItemManager.Instance.ClearName();

        for (int i = 0; i < ItemManager.Instance.ItemsList.Count; i++) {
            ItemManager.Instance.ItemsList[i].gameObject.GetComponent<ItemBox>().Count = 0;
        }

        orders.Add(order);

        UpdateList();
    }

    public void UpdateList() {

        for (int i = 0; i < orders.Count; i++) {
            // Row i sits at y = -15 - 115i, so rows land at -15, -130, -245.
            orders[i].anchoredPosition = new Vector2(0, -15 - 115*i);
        }

        Parent.sizeDelta = new Vector2(496.034f, 120 * orders.Count);
        order = null;
    }

    public void Exit() {
        Application.Quit();
    }
}
