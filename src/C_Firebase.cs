using UnityEngine;

public class C_Firebase : MonoBehaviour {


    /// <summary>
    /// The body is empty, so the Firebase step in C_ManagerDradetec.Start does nothing.
    /// </summary>
    public static void f_Init()
    {
	}
}
