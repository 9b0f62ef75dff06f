/*
 * Publishes this instance as the static myScript in Awake, and at Start sets Selected_GLove to the
 * fixed value 5.
 */
using UnityEngine;

public class GlovesManager : MonoBehaviour
{
    public static GlovesManager myScript;
    public GameObject[] PlayaerGloves;
    public int Selected_GLove;
    void Awake()
    {
        myScript = this;
    }
    void Start()
    {
        Check_SelHand();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Check_SelHand()
    {
        Selected_GLove = 5;
    }
}
