/*
 * Static handlers for the end pop-up's Menu, Retry and Next buttons; each one only writes a tagged
 * line to the Unity console and changes no state.
 */
using BGC.Settings;
using UnityEngine;

namespace DorbeDex.Feedback
{
    public static class EndPopUpButtonPresses
    {
        public static void MenuBtnPressed()
        {
            Debug.Log( "[EndPopUpButtonPresses] MenuBtnPressed\n" );   
        }
        
        public static void RetryBtnPressed()
        {
            Debug.Log( "[EndPopUpButtonPresses] RetryBtnPressed\n" );
        }


        public static void NextBtnPressed()
        {
            Debug.Log( "[EndPopUpButtonPresses] NextBtnPressed\n" );
        }
    }
}
