// The start: does the Unity engine's part. It builds the scene that the missing scene file held,
// runs a frame after each click read from standard input and prints the texts on the screen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

    // Builds a fresh scene; items are NAME=PRICE, as in Tea=3.
    public static void BuildScene(string[] items) {
        // Engine state is static, so scripts and the quit flag left from an earlier scene are
        // dropped here; the tests call this once per test and would otherwise keep updating old
        // rows.
        Engine.Scripts.Clear();
        Engine.HasQuit = false;

        // AddComponent on a non-prefab object runs Awake at once, so both scripts wake before the
        // fields below are set; those fields are in place by the first Engine.Frame, which runs
        // Start.
        GameObject managers = new GameObject();
        ItemManager itemManager = managers.AddComponent<ItemManager>();
        ButtonManager buttonManager = managers.AddComponent<ButtonManager>();

        itemManager.NameField = new GameObject().AddComponent<InputField>();
        itemManager.Parent = new GameObject().AddComponent<RectTransform>();
        // Each entry is split at '=', so "Tea=3" gives Name Tea and Price 3; an entry without '='
        // or with a non-numeric price throws.
        itemManager.Items = items.Select(item => item.Split('=')).Select(item => new Item { Name = item[0], Price = int.Parse(item[1]) }).ToArray();
        // prefab must be set in the initializer, before AddComponent checks it, so that this
        // template and its scripts never join Engine.Scripts.
        itemManager.ItemBox = new GameObject { prefab = true };
        itemManager.ItemBox.AddComponent<RectTransform>();
        ItemBox box = itemManager.ItemBox.AddComponent<ItemBox>();
        // All three are Text on one object, so GetComponent<Text> would find only the first; these
        // fields are what tell them apart, and Instantiate points a copy's fields at the copy's
        // own texts.
        box.NameText = itemManager.ItemBox.AddComponent<Text>();
        box.PriceText = itemManager.ItemBox.AddComponent<Text>();
        box.CountText = itemManager.ItemBox.AddComponent<Text>();

        buttonManager.Parent = new GameObject().AddComponent<RectTransform>();
        buttonManager.Total = new GameObject().AddComponent<Text>();
        buttonManager.FullOrderText = new GameObject().AddComponent<Text>();
        buttonManager.Order = new GameObject { prefab = true };
        buttonManager.Order.AddComponent<RectTransform>();
        buttonManager.Order.AddComponent<NameBox>().TextBox = buttonManager.Order.AddComponent<Text>();
    }

    public static void Main(string[] args) {
        BuildScene(args);
        Engine.Frame();
        Show();
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null) {
            // Splitting into at most two parts keeps spaces in a name, so "name Ann Lee" sets Ann
            // Lee; an empty or unknown line changes nothing but still runs a frame.
            string[] click = line.Trim().Split(' ', 2);
            switch (click[0]) {
                case "name": ItemManager.Instance.NameField.text = click.Length > 1 ? click[1] : ""; break;
                // The number after + or - indexes ItemsList; a missing or out-of-range number
                // throws and ends the program.
                case "+": ItemManager.Instance.ItemsList[int.Parse(click[1])].GetComponent<ItemBox>().Add(); break;
                case "-": ItemManager.Instance.ItemsList[int.Parse(click[1])].GetComponent<ItemBox>().Remove(); break;
                case "order": ButtonManager.Instance.AddOrder(); break;
                case "remove": ButtonManager.Instance.orders[int.Parse(click[1])].GetComponent<NameBox>().Destroy(); break;
                case "exit": ButtonManager.Instance.Exit(); break;
            }
            Engine.Frame();
            Show();
        }
    }

    /// <summary>
    /// Prints each item row as "item 0: Tea 3 [0]", then each order row, the combined order, the
    /// total and a blank line between frames.
    /// </summary>
    static void Show() {
        for (int i = 0; i < ItemManager.Instance.ItemsList.Count; i++) {
            ItemBox box = ItemManager.Instance.ItemsList[i].GetComponent<ItemBox>();
            Console.WriteLine("item " + i + ": " + box.NameText.text + " " + box.PriceText.text + " [" + box.CountText.text + "]");
        }
        for (int i = 0; i < ButtonManager.Instance.orders.Count; i++) {
            Console.WriteLine("order " + i + ": " + ButtonManager.Instance.orders[i].GetComponent<NameBox>().TextBox.text);
        }
        Console.WriteLine(ButtonManager.Instance.FullOrderText.text);
        Console.WriteLine(ButtonManager.Instance.Total.text);
        Console.WriteLine();
    }
}
