/*
 * Equipment slot names kept as static fields rather than constants, so they can be reassigned at
 * run time.
 */
using System;

public class WearType
{
	public static String LEFT_HAND = "leftHand";
	public static String RIGHT_HAND = "rightHand";
	public static String BODY = "body";
	public static String NECK = "neck";
	public static String LEFT_FOOT = "leftFoot";
	public static String RIGHT_FOOT = "rightFoot";
	public static String HEAD = "head";
	public static String TROUSER = "trouser";//裤子
}
