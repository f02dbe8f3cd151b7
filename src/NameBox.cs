/*
 * One order row holding the customer name, the amount owed and the ordered items. Destroy
 * unregisters the row from ButtonManager, re-lays out the remaining rows, then destroys its
 * object. OrderedItem is a read-only name and count pair.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class NameBox : MonoBehaviour {

    public string Name;
    public int Pays;
    public Text TextBox;

    public List<OrderedItem> OrderedItems = new List<OrderedItem>();

    void Update() {

    }

    public void SetValue() {

        TextBox.text = Name + " " + Pays;

    }

    public void Destroy() {
        // Removing the row before UpdateList keeps it out of the new layout.
        ButtonManager.Instance.orders.Remove(gameObject.GetComponent<RectTransform>());
        ButtonManager.Instance.UpdateList();
        Destroy(gameObject);

    }
}

public class OrderedItem {

    private string Name;
    private int Count;

    public OrderedItem(string name, int count) {
        Name = name;
        Count = count;
    }

    public string GetName() {
        return Name;
    }
    public int GetCount() {
        return Count;
    }

    public override string ToString() {
        // A count of 3 for Tea gives "3xTea", with no space.
        return "" + Count + "x" + Name;
    }
}
