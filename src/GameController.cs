/*
 * Holds three public item counts, which the driver and the tests set.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public int plumas;
    public int totems;
    public int reliquias;
}
