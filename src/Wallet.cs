/*
 * Holds an integer amount of money. CanBuy compares it with a price, and RemoveMoney subtracts
 * whatever it is given, so a negative value adds money.
 */
using UnityEngine;

public class Wallet : MonoBehaviour
{
    [SerializeField] int money;

    public bool CanBuy(int _price)
    {
        return (money >= _price);
    }

    public void AddMoney(int _value)
    {
        money += _value;
    }

    public void RemoveMoney(int _value)
    {
        money -= _value;
    }

    public int GetMoney()
    {
        return money;
    }
}
