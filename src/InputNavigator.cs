/*
 * Each frame any key in NavigationKeys is pressed, UI selection moves to the selectable below the
 * current one, wrapping to the event system's first selected object when nothing lies below.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class InputNavigator : MonoBehaviour 
{
	
	public KeyCode[] NavigationKeys = new KeyCode[1] { KeyCode.Tab }; 
	private EventSystem system;
	private bool _keyDown;

	void Start () 
	{
		system = EventSystem.current;
	}
	
	
	void Update () 
	{
		_keyDown = false;
		if(Input.anyKeyDown)
		{            
			foreach (KeyCode k in NavigationKeys)
			{
				if(Input.GetKeyDown(k))
				{
					_keyDown = true;
					break;                    
				}                
			}
		}
 
		if(_keyDown)
		{
			// With nothing selected, both current and next are null, so the first selected object
			// gets focus.
			Selectable current = system.currentSelectedGameObject != null ? system.currentSelectedGameObject.GetComponent<Selectable>() : null;
			Selectable next = current != null ? current.FindSelectableOnDown() : null;
			
			if (next != null)
			{       
				InputField inputfield = next.GetComponent<InputField>();
				if (inputfield != null)
				{
					// A synthetic click is sent to an input field before selecting it.
					inputfield.OnPointerClick( new PointerEventData(system));
				}
 				
				system.SetSelectedGameObject(next.gameObject, new BaseEventData(system));
			}
			else
			{				
				system.SetSelectedGameObject(system.firstSelectedGameObject, new BaseEventData(system));
			}
		}
	}
}
