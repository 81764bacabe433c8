/*
 * Serializable record of one car: its catalogue data, market price, owner, condition and sale
 * timing. CarControl copies, prices and damages these records and moves them between its lists.
 */
using UnityEngine;
[System.Serializable]
public class Car  {

   public enum carBrand { Monde,Flux,Lex,Test4,Test5}
   public carBrand brand;

    public string carOwner;

    public int highestPrice;
    public int lowestPrice;
    public int price;
    public int origanalPrice;
    public int value;

    public string sprite;

    public bool broken;
    public bool dirty = true;

    public bool breakable;

    public int repairCost;

    public int id;

    public string description; 

   public float timeCarWasPutUpForSelling;

   public float timeToSell;

    public Car(carBrand _brand, int _highestPrice,int _lowestPrice, int _value,string _sprite, bool _breakable,int _id)
    {
        brand = _brand;
        highestPrice = _highestPrice;
        lowestPrice = _lowestPrice;
        value = _value;
        sprite = _sprite;
        dirty = true;
        breakable = _breakable;
        id = _id;
    }

    /// <summary>
    /// Copies only the owner, brand, price bounds, value, sprite, dirty and breakable fields.
    /// Price, broken, repairCost, id and the timing fields keep their defaults until the caller
    /// sets them.
    /// </summary>
    public Car(Car _car)
    {
        carOwner = _car.carOwner;
        brand = _car.brand;
        highestPrice = _car.highestPrice;
        lowestPrice = _car.lowestPrice;
        value = _car.value;
        sprite = _car.sprite;
        dirty = _car.dirty;
        breakable = _car.breakable;
    }

    public Car()
    {

    }
}
