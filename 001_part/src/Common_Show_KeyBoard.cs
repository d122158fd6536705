/*
 * Opens the touch keyboard on release and mirrors its text into InputShowText's TextMesh each
 * frame, cut to MaxTextLength characters. When the keyboard reports done, the full untrimmed text
 * goes into InputString and the keyboard is dropped. E.g. with 10, a 12-character entry shows its
 * first 10.
 */
using UnityEngine;

[System.Serializable]
public class Common_Show_KeyBoard : MonoBehaviour {
	
	
	public GameObject InputShowText;
	
	private TextMesh InputShowTextMesh;
	
	public bool IfClearText = false;
	public int MaxTextLength = 10;
	public string InputString = string.Empty;
	
	public TouchScreenKeyboard keyboard;
	
	public void Start(){
		InputShowTextMesh = (TextMesh)InputShowText.GetComponent("TextMesh");
	}
	
	public void Update(){
		
		if(keyboard != null){
			if(keyboard.text.Length <= MaxTextLength){
				InputShowTextMesh.text = keyboard.text;
			}else{
				InputShowTextMesh.text = keyboard.text.Substring(0,MaxTextLength);
			}
			
			if(keyboard.done){
				InputString = keyboard.text;
				keyboard = null;
			}
		}
	}
	
	public void on_release(){
		//TouchScreenKeyboard还有以下几种选项可供选择  

		// TouchScreenKeyboardType.ASCIICapable  

		// TouchScreenKeyboardType.NumbersAndPunctuation  

		// TouchScreenKeyboardType.NumberPad  

		// TouchScreenKeyboardType.PhonePad  

		// TouchScreenKeyboardType.NamePhonePad  

		// TouchScreenKeyboardType.EmailAddress  
		
		//清理后再输入
		if(!IfClearText){
			// Reopens with the previous entry unless IfClearText asks for an empty start.
			keyboard = TouchScreenKeyboard.Open(InputString , TouchScreenKeyboardType.NamePhonePad);
		}else{
			keyboard = TouchScreenKeyboard.Open("" , TouchScreenKeyboardType.NamePhonePad);
		}
		
		
	}
}
