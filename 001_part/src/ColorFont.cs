/*
 * Wraps text in Unity rich-text color tags. The colour comes from a literal value, from a quality
 * name mapped to a hex code, or from a numeric quality that HxConstant.getEColorbyIndex first
 * turns into such a name.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using Reflect = Reflect_ComponentLib_;
using UnityScript.Lang;

[Serializable]
public class ColorFont {

	public ColorFont() {
	}

	/// <summary>
	/// getColorText("#FF0000", "Hi") yields &lt;color=#FF0000&gt;Hi&lt;/color&gt;; neither argument
	/// is escaped.
	/// </summary>
	public static string getColorText( string _color , string _text ) {
		return RuntimeServices.op_Addition( RuntimeServices.op_Addition( RuntimeServices.op_Addition( RuntimeServices.op_Addition( "<color=" , _color ) , ">" ) , _text ) , "</color>" );
	}

	public static string getColorTextByQuality( string _quality , string _text ) {
		// Names missing from the table, including White and null, keep white.
		string color = "white";
		string _param2 = _quality;
		switch (_param2){
			case "Green":
				color = "#00FF00";
				break;
			case "Blue":
				color = "#00C8FF";
				break;
			case "Orange":
				color = "#FF6400";
				break;
			case "Purple":
				color = "#FA00FF";
				break;
			case "Red":
				color = "#FF0000";
				break;
			case "Yellow":
				color = "#FFEB04";
				break;
			case "Gold":
				color = "#FAFF00";
				break;
			case "Gray":
				color = "#959595";
				break;
			case "Brown":
				color = "#CCC7A7";
				break;
			case "Grey":
				// Grey maps to the named colour grey, while Gray uses a hex value.
				color = "grey";
				break;
			case "White_Gold_Text":
				color = "#F2F1A7";
				break;
		}
		return RuntimeServices.op_Addition( RuntimeServices.op_Addition( RuntimeServices.op_Addition( RuntimeServices.op_Addition( "<color=" , color ) , ">" ) , _text ) , "</color>" );
	}

	public static string getChineseColorText( string _quality ) {
		// Starts as green with its word, so Green and any unlisted name produce the green label.
		// The output is a coloured one-character Chinese colour word, not caller text.
		string color = "#00FF00";
		string word = "绿";
		switch (_quality){
			case "Blue":
				color = "#00C8FF";
				word = "蓝";
				break;
			case "Orange":
				color = "#FF6400";
				word = "橙";
				break;
			case "Purple":
				color = "#FA00FF";
				word = "紫";
				break;
			case "Red":
				color = "#FF0000";
				word = "红";
				break;
			case "Yellow":
				color = "#FFEB04";
				word = "黄";
				break;
			case "White":
				color = "white";
				word = "白";
				break;
			case "Gold":
				color = "#FAFF00";
				word = "金";
				break;
			case "Gray":
				color = "#959595";
				word = "灰";
				break;
			case "Brown":
				color = "#CCC7A7";
				word = "灰";
				break;
		}
		return RuntimeServices.op_Addition( RuntimeServices.op_Addition( RuntimeServices.op_Addition( RuntimeServices.op_Addition( "<color=" , color ) , ">" ) , word ) , "</color>" );
	}

	public static string getColorTextByQualityNum( int _quality , string _text ) {
		// For example, if the lookup returns Blue, the text is wrapped in #00C8FF.
		return ColorFont.getColorTextByQuality( HxConstant.getEColorbyIndex( _quality ) , _text );
	}

}
