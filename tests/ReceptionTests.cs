/*
 * Checks the reception queue. Customers arrive one at a time into seats and take a sorting layer
 * and animator flags from their seat row. After GotoGamePlay sends the centre customer to the
 * dressing room, the queue moves up. Customers is read from the children of CharacterPlayer, so
 * these tests rely on child order matching arrival order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ReceptionTests : Play
{
    static MainGameController Reception => MainGameController._instance;

    // In the order they came, which is the order of the seats they were given.
    static Transform[] Customers => GameObject.Find("CharacterPlayer").transform.Cast<Transform>().ToArray();

    [Fact]
    public void TheReceptionFillsOneSeatAQuarterSecondApartThenAllowsPlay()
    {
        // By 0.2 s the first customer enters at the left, with x between -5 and -4.5. A tap before
        // the queue is full sends nobody, and the next customer arrives 0.25 s later.
        PlayerLoop.Open("MainGameScene");
        PlayerLoop.Run(0.2f);
        Assert.Single(Customers);
        Assert.InRange(Customers[0].position.x, -5f, -4.5f);
        Tap("GotoGamePlay");
        Assert.False(Reception.isCustomerGotoTheDressingRoom);
        PlayerLoop.Run(0.25f);
        Assert.Equal(2, Customers.Length);

        // Four more seconds fill every seat. The row at y 0.2 uses the BottomPlayer layer and the
        // others use TopPlayer. The seat at y 0.8 is flagged isCenter and the rest isWait, and no
        // customer is walking.
        PlayerLoop.Run(4);
        Assert.Equal(Reception.seatPositions, Customers.Select(c => c.position));
        foreach (var customer in Customers)
        {
            var (layer, animator) = (customer.GetComponent<SpriteRenderer>().sortingLayerName, customer.GetComponent<Animator>().parameters);
            Assert.False(animator["isWalk"]);
            Assert.Equal(customer.position.y == 0.2f ? "BottomPlayer" : "TopPlayer", layer);
            Assert.True(animator[customer.position.y == 0.8f ? "isCenter" : "isWait"]);
        }
        Tap("GotoGamePlay");
        Assert.True(Reception.isCustomerGotoTheDressingRoom);
    }

    [Fact]
    public void GoingToPlaySendsTheCenterCustomerToTheDressingRoomAndTheQueueMovesUp()
    {
        PlayerLoop.Open("MainGameScene");
        PlayerLoop.Run(4);
        var customers = Customers;
        Tap("GotoGamePlay");
        // The first customer walks right past x 0, and the screen switches to the dressing room
        // between 1.9 and 2.1 s, hiding every customer. Each later index list gives, in arrival
        // order, the seat each customer now holds.
        PlayerLoop.Run(1.9f);
        Assert.True(Reception.receptionMenu.activeSelf);
        Assert.True(customers[0].position.x > 0);
        PlayerLoop.Run(0.2f);
        Assert.False(Reception.receptionMenu.activeSelf || Reception.receptionBackground.activeSelf);
        Assert.True(Reception.dressingRoomBackground.activeSelf);
        Assert.DoesNotContain(customers, c => c.GetComponent<SpriteRenderer>().enabled);

        PlayerLoop.Run(3.5f);
        Assert.Equal(new[] { 5, 0, 2, 1, 4, 3, 6 }.Select(seat => Reception.seatPositions[seat]), customers.Select(c => c.position));
        Assert.True(customers[1].GetComponent<Animator>().parameters["isCenter"]);

        Tap("GotoGamePlay");
        PlayerLoop.Run(5.6f);
        Assert.Equal(new[] { 5, 6, 0, 1, 2, 3, 4 }.Select(seat => Reception.seatPositions[seat]), customers.Select(c => c.position));
    }

    [Fact]
    public void MenuButtonOneOpensTheDressShopAndOthersDoNothing()
    {
        PlayerLoop.Open("MainGameScene");
        // Only argument "1" opens the dress shop; "2" leaves it closed.
        Tap("MenuButton", "2");
        Assert.False(Reception.dressShop.activeSelf);
        Tap("MenuButton", "1");
        Assert.True(Reception.dressShop.activeSelf);
    }
}
