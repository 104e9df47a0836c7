/*
 * Gathers shared game-wide values into one class: three role-name constants, string keys for
 * stored values and achievements, integer mode codes, and per-role tuning numbers. Every member is
 * static, so any script reads the same value without holding a reference, and a change to a
 * non-const field is seen everywhere for the rest of the run.
 */
using UnityEngine;

public class MainValue
{
	//角色名称
	public const string PLAY_WARRIOR="warrior";
	/// <summary>
	/// Only these three role names are const, so they cannot be reassigned at runtime, unlike every
	/// field below.
	/// </summary>
	public const string PLAY_ACHER="acher";
	public const string PLAY_MAGIC="magic";
	/// <summary>
	/// Starts at 0 and is a mutable static, so it keeps whatever value a script last assigned until
	/// the program ends.
	/// </summary>
	public static int WhatCustoms;
	//存储键
	public static string PREHP="prehp";
	/// <summary>
	/// Each key string must stay distinct, since two fields with the same text would point at the
	/// same stored slot.
	/// </summary>
	public static string PREMP="premp";
	public static string PREATK="preatk";
	public static string PREDEF="predef";
	public static string PREGOLD="pregold";
	public static string PREPOWER="prepower";
	public static string PREYB="preyb";
	public static string PREBOOM="preyboom";
	public static string PREMPADD="preympadd";
	public static string PRECRY="precry";
	public static string PRESPEED="preyspeed";
	public static string PREITEM="preyitem";
	public static string PREPLAY="preyplay";
	public static string PREDEFEN="preydefen";
	public static string PREDARGON="preydargon";
	public static string ISFIRST="isfirst";
	public static string PRESKILLBAN="preyskillban";
	public static string PREHPADD="preyhpadd";
	public static string PRERANK="prerank";
	public static string PRESCOUR="prescour";
	public static string CUSTOMSOUR="customsour";
	public static string UNLOCKNUM="unlocknum";
	public static string STARTNUMBER="startnumber";
	public static string SHENGCUNLOCK="shengcunlock";
	//游戏模式
	public static int MODE_RENWU=1001;
	/// <summary>
	/// The mode codes are plain ints compared by value, so the three must stay different from each
	/// other.
	/// </summary>
	public static int MODE_SHENGCUN=1002;
	public static int MODE_JIGNSAI=1003;
	//成就
	public static string CHENGJIU1="chengjiu1";
	public static string CHENGJIU2="chengjiu2";
	public static string CHENGJIU3="chengjiu3";
	public static string CHENGJIU4="chengjiu4";
	public static string CHENGJIU5="chengjiu5";
	public static string CHENGJIU6="chengjiu6";
	public static string CHENGJIU7="chengjiu7";
	public static string CHENGJIU8="chengjiu8";
	public static string CHENGJIU9="chengjiu9";
	public static string CHENGJIU10="chengjiu10";
	public static string CHENGJIU11="chengjiu11";
	public static string CHENGJIU12="chengjiu12";
	public static string CHENGJIU13="chengjiu13na";
	public static string PAYGAME="paygame";
	//战士
	public static int INFO_WARRIOR_SKILLLV1=2;
	/// <summary>
	/// Each role group has the same six fields with different numbers; for example, MGMAX is 150
	/// here, 200 in the next group and 100 in the last.
	/// </summary>
	public static int INFO_WARRIOR_SKILLLV2=4;
	public static int INFO_WARRIOR_ACTLV1=3;
	public static int INFO_WARRIOR_ACTLV2=5;
	public static int INFO_WARRIOR_MGMAX=150;
	public static int INFO_WARRIOR_SUPERMAX=9;
	//法师
	public static int INFO_MAGIC_SKILLLV1=2;
	public static int INFO_MAGIC_SKILLLV2=3;
	public static int INFO_MAGIC_ACTLV1=4;
	public static int INFO_MAGIC_ACTLV2=5;
	public static int INFO_MAGIC_MGMAX=200;
	public static int INFO_MAGIC_SUPERMAX=12;
	//弓手
	public static int INFO_ACHER_SKILLLV1=3;
	public static int INFO_ACHER_SKILLLV2=4;
	public static int INFO_ACHER_ACTLV1=2;
	public static int INFO_ACHER_ACTLV2=5;
	public static int INFO_ACHER_MGMAX=100;
	public static int INFO_ACHER_SUPERMAX=10;
	public static string TIME_SHENGCUN="pretimeshengcun";
	public static string HEART_NUMBER="preheartnumber";
	public static string TIME_HEART="pretimeheart";
	public static string HEART_INFINITE="preheartinfinite";
	public static string NEW_PLAYER="prenewplayer";
}
