/*
 * Checks the ordering screen through the same calls that Program's commands make, on a menu of Tea
 * at 3 and Cake at 5. Before each test the constructor builds a fresh scene and runs one frame;
 * Box fetches an item row's ItemBox, and Order names a customer, counts items, places the order
 * and runs a frame. Assertions read the texts, counts and row positions the scripts leave.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that the tests sharing the engine's static scene run one after another.
public class JobTests {

    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from a cleared scene.
    /// </summary>
    public JobTests() {
        Program.BuildScene(new[] { "Tea=3", "Cake=5" });
        Engine.Frame();
    }

    static ItemBox Box(int i) {
        return ItemManager.Instance.ItemsList[i].GetComponent<ItemBox>();
    }

    static void Order(string name, int teas, int cakes) {
        ItemManager.Instance.NameField.text = name;
        for (int i = 0; i < teas; i++) Box(0).Add();
        for (int i = 0; i < cakes; i++) Box(1).Add();
        ButtonManager.Instance.AddOrder();
        Engine.Frame();
    }

    [Fact]
    public void MenuMakesOneBoxPerItemInOrder() {
        Assert.Equal(new[] { "Tea 3 0", "Cake 5 0" }, ItemManager.Instance.ItemsList.Select(r => r.GetComponent<ItemBox>())
            .Select(b => b.NameText.text + " " + b.PriceText.text + " " + b.CountText.text));
        // Rows are expected 110 apart: the second sits at -110, and two rows make the parent 220
        // tall.
        Assert.Equal(-110, ItemManager.Instance.ItemsList[1].anchoredPosition.y);
        Assert.Equal(220, ItemManager.Instance.Parent.sizeDelta.y);
    }

    [Fact]
    public void CountingShowsTheCountAndNeverDropsBelowZero() {
        Box(0).Add();
        Box(0).Add();
        Box(0).Remove();
        // Cake is at 0, so this Remove leaves it at 0, while Tea goes 1, 2, then back to 1.
        Box(1).Remove();
        Engine.Frame();
        Assert.Equal("1", Box(0).CountText.text);
        Assert.Equal("0", Box(1).CountText.text);
    }

    [Fact]
    public void AddOrderNeedsANameThenMakesARowAndResetsTheCounts() {
        Order("", 1, 0);
        Assert.Empty(ButtonManager.Instance.orders);
        Assert.Equal(1, Box(0).Count);

        // The tea from the refused order stays counted, so Bob gets 2 teas and 1 cake: 2×3+5 = 11.
        Order("Bob", 1, 1);
        NameBox row = Assert.Single(ButtonManager.Instance.orders).GetComponent<NameBox>();
        Assert.Equal("Bob 11", row.TextBox.text);
        Assert.Equal("", ItemManager.Instance.NameField.text);
        Assert.Equal("0", Box(0).CountText.text);
        Assert.Equal(0, Box(1).Count);
        Assert.Equal(-15, ButtonManager.Instance.orders[0].anchoredPosition.y);
    }

    [Fact]
    public void CombinedOrderAndTotalSpanEveryRow() {
        // Bob's 2×3 = 6 and Ann's 3+5 = 8, so the combined line counts 3 teas and 1 cake and the
        // total is 6+8 = 14.
        Order("Bob", 2, 0);
        Order("Ann", 1, 1);
        Assert.Equal("3x Tea,1x Cake", ButtonManager.Instance.FullOrderText.text);
        Assert.Equal("Total: 14", ButtonManager.Instance.Total.text);
        Assert.Equal(new[] { "Bob 6", "Ann 8" }, ButtonManager.Instance.orders.Select(r => r.GetComponent<NameBox>().TextBox.text));
    }

    [Fact]
    public void RemovingAnOrderTakesItOutOfTheRowsAndTheTally() {
        Order("Bob", 2, 0);
        Order("Ann", 0, 1);
        // With Bob's row gone, Ann's row moves up to the first slot at -15 and only her 5 remains
        // in the tally.
        ButtonManager.Instance.orders[0].GetComponent<NameBox>().Destroy();
        Engine.Frame();
        Assert.Equal("Ann 5", Assert.Single(ButtonManager.Instance.orders).GetComponent<NameBox>().TextBox.text);
        Assert.Equal(-15, ButtonManager.Instance.orders[0].anchoredPosition.y);
        Assert.Equal("1x Cake", ButtonManager.Instance.FullOrderText.text);
        Assert.Equal("Total: 5", ButtonManager.Instance.Total.text);

        ButtonManager.Instance.orders[0].GetComponent<NameBox>().Destroy();
        Engine.Frame();
        Assert.Equal("", ButtonManager.Instance.FullOrderText.text);
        Assert.Equal("Total: 0", ButtonManager.Instance.Total.text);
    }

    [Fact]
    public void ExitQuitsTheApplication() {
        ButtonManager.Instance.Exit();
        Assert.True(Engine.HasQuit);
    }
}
