/*
 * Holds shared static player values as SuperInt and SuperString fields, each built from a default
 * value and a string, which other classes read and save.
 */
using UnityEngine;


public class PlayerInfo
{
    public  static SuperInt SCORE_BEST = new SuperInt(0, "df23");
    public  static SuperString NAME = new SuperString("noname", "sd");
    public  static SuperInt IS_RATE = new SuperInt(0, "dfdfsd");
    public  static SuperInt IS_FACE = new SuperInt(0, "dfdgdvd");
    public  static SuperInt NUM_CLASSIC = new SuperInt(0, "Sdf");


    public PlayerInfo()
    {

    }
}
