/*
 * Turns server JSON into car records and keeps them in static collections: catalogue cars in
 * carCfg keyed by carId, and the player's own cars in mycarCfg keyed by instance id plus the
 * Mycarlist list. ConvertoModel fills one record and, depending on type_, registers it in one of
 * the two dictionaries. ChangeModel swaps an owned car: it drops the old instance, clones the
 * catalogue entry for the new carId, stamps it with the instance id and two feature values,
 * appends it to Mycarlist and publishes it in Newcarreslut. ChangeModel reads carCfg[carId], so
 * catalogue cars must be loaded with type_ 1 first.
 */
using Boomlagoon.JSON;
using System;
using System.Collections.Generic;
using UnityEngine;

public class Car
{

    public int id;
    public int carId;
    public String carName;
    public int carPicId;
    public int carModId;
    public int carSpeed;
    public int carsMaxpeed;
    public int carsMinpeed;
    public int carsaspeed;
    public int carLV;
    public int carValue;
    public short location;
    public int featuerOne;
    public int featuerTwo;
    public String content;
    public short isSelf;

    /// <summary>
    /// Set at the end of ChangeModel to the mycarCfg entry it just stored.
    /// </summary>
    public static Car Newcarreslut;

    public static Car carforward;

    public static Car changecar;

    public static List<Car> carlist = new List<Car>();
    public static List<Car> Mycarlist = new List<Car>();
    public static List<Car> NpcList = new List<Car>();
    /// <summary>
    /// Catalogue cars keyed by carId, filled by ConvertoModel when type_ is 1; Dictionary.Add
    /// throws ArgumentException if a carId comes twice.
    /// </summary>
    public static Dictionary<int, Car> carCfg = new Dictionary<int, Car>();
    /// <summary>
    /// Owned cars keyed by instance id, filled by ConvertoModel with type_ 2 and by ChangeModel.
    /// </summary>
    public static Dictionary<int, Car> mycarCfg = new Dictionary<int, Car>();
    public static Dictionary<int, int> carMyCarCfg = new Dictionary<int, int>();

  

    /**
    * 将JSONObject对象转换成Entity对象
    *
    * @param jsonObject
    *            ，JSONObject对象；
    * @return Entity，转换结果。
    */
    public static Car ConvertoModel(JSONObject jsonObject, int type_)
    {
        Car entity = new Car();
        // Convert.ToInt32 rounds the number read to the nearest integer, with halves going to the
        // even side (2.5 becomes 2, 3.5 becomes 4), and throws OverflowException outside the int
        // range.
        entity.id = Convert.ToInt32(jsonObject.GetNumber("id"));
        entity.carId = Convert.ToInt32(jsonObject.GetNumber("carId"));
        entity.carName = jsonObject.GetString("carName");
        entity.carPicId = Convert.ToInt32(jsonObject.GetNumber("carPicId"));
        entity.carModId = Convert.ToInt32(jsonObject.GetNumber("carModId"));
        entity.carSpeed = Convert.ToInt32(jsonObject.GetNumber("carSpeed"));
        entity.carsMaxpeed = Convert.ToInt32(jsonObject.GetNumber("carsMaxpeed"));
        entity.carsMinpeed = Convert.ToInt32(jsonObject.GetNumber("carsMinpeed"));
        entity.carsaspeed = Convert.ToInt32(jsonObject.GetNumber("carsaspeed"));
        entity.carLV = Convert.ToInt32(jsonObject.GetNumber("carLV"));
        entity.carValue = Convert.ToInt32(jsonObject.GetNumber("carValue"));
        // location and isSelf are short, so Convert.ToInt16 throws OverflowException for values
        // outside -32768 to 32767.
        entity.location = Convert.ToInt16(jsonObject.GetNumber("location"));
        entity.isSelf = Convert.ToInt16(jsonObject.GetNumber("isSelf"));
        entity.featuerOne = Convert.ToInt32(jsonObject.GetNumber("featuerOne"));
        entity.featuerTwo = Convert.ToInt32(jsonObject.GetNumber("featuerTwo"));
        entity.content = jsonObject.GetString("content");

        // type_ 1 registers by carId and type_ 2 by instance id; any other value returns the
        // record without registering it. A repeated key makes Add throw, and the record is then
        // not returned.
        if (type_ == 1)
        {
            carCfg.Add(entity.carId, entity);
            
        }
        else if (type_ == 2)
        {
            mycarCfg.Add(entity.id, entity);
        }
       
        return entity;
    }

    public static void ChangeModel(JSONObject jsonObject)
    {
        int id = Convert.ToInt32(jsonObject.GetNumber("id"));
        int carId = Convert.ToInt32(jsonObject.GetNumber("carId"));
        int featureOne = Convert.ToInt32(jsonObject.GetNumber("featuerOne"));
        int featureTwo = Convert.ToInt32(jsonObject.GetNumber("featuerTwo"));
        short location = Convert.ToInt16(jsonObject.GetNumber("location"));
        Debug.Log("kaishihebing");
        // The old instance is found through Mycarlist, and its mycarCfg entry is removed only when
        // the list holds it. Only the first match is removed.
        for (int i = 0; i < Mycarlist.Count; i++)
        {
            if (id == Mycarlist[i].id)
            {
                mycarCfg.Remove(id);
                Mycarlist.RemoveAt(i);
                break;
            }
        }
              
        // The loop test compares carId with carCfg[carId].carId, which holds on the first pass
        // when the entry was stored under its own carId, so the body runs once and break ends it.
        // If carCfg has no carId key the indexer throws KeyNotFoundException. If carCfg is empty
        // the body never runs.
        for (int i = 0; i < carCfg.Count;i++ )
        {
           if (carId == carCfg[carId].carId)
            {
                Debug.LogError(carCfg[carId].id);
                // A copy of the catalogue object goes in, so the id and feature writes below leave
                // carCfg[carId] as it is.
                mycarCfg.Add(id, (Car)carCfg[carId].MemberwiseClone());
                mycarCfg[id].id = id;
                mycarCfg[id].featuerOne = featureOne;
                mycarCfg[id].featuerTwo = featureTwo;
                Mycarlist.Add(mycarCfg[id]);
               Debug.Log(
                   "3ID:  " + id + "   8ID:  " + carId + "  skill1:  " + featureOne + "  skill2:  " + featureTwo
               );
               break;
           }
        }

        // If no clone was added under id, this lookup throws KeyNotFoundException.
        Newcarreslut =  mycarCfg[id];
    }
}
