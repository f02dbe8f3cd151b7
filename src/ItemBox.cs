/*
 * One menu item row holding a name, a price and a count that Add raises and Remove lowers, never
 * below zero, with its count label refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemBox : MonoBehaviour {

    public string Name;
    public int Price;
    public int Count;
    public Text NameText, PriceText, CountText;

	void Start() {
	    Count = 0;
	}

	void Update() {
	    CountText.text = Count.ToString();
	}

    public void SetValues() {
        NameText.text = Name;
        PriceText.text = Price.ToString();
        CountText.text = Count.ToString();
    }

    public void Add() {
        Count++;
    }
    public void Remove() {
        Count = Count > 0 ? Count - 1 : 0;
    }
}
