/*
 * Each frame, copies whether this object's Slip allows clicks on its back board into the slip-back
 * state of the Slip on AnotherSlipBoard, so the second board follows the first.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class Two_Board_Slip_Judge : MonoBehaviour
{
    public GameObject AnotherSlipBoard;
    private Slip AnotherSlip;
    private Slip MySlip;

    public virtual void Awake()
    {
        // Both Slip components must exist at Awake, because Update uses them without checks.
        AnotherSlip = (Slip)AnotherSlipBoard.GetComponent(typeof(Slip));
        MySlip = (Slip)gameObject.GetComponent(typeof(Slip));
    }




    public virtual void Update()
    {
        if (MySlip.is_btn_on_back_can_click())
        {
            AnotherSlip.set_slip_back_state(true);
        }
        else
        {
            AnotherSlip.set_slip_back_state(false);
        }
    }




    public virtual void Main()
    {
    }

}
