/*
 * Holds a public damage value and has no behavior of its own.
 */
using UnityEngine;

public class targetingnpc : MonoBehaviour
{                                  
    public int damage;

}
