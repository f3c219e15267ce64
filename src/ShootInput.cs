using UnityEngine;

/// <summary>
/// Holding Z fires whichever shooter PartHolder has left enabled.
/// </summary>
public class ShootInput : MonoBehaviour
{
    Shoot_TennisBall stb;
    Shoot_Sprinkler ss;
    Shoot_LeafBlower slb;
    // Start is called before the first frame update
    void Start()
    {
        stb = GetComponent<Shoot_TennisBall>();
        ss = GetComponent<Shoot_Sprinkler>();
        slb = GetComponent<Shoot_LeafBlower>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Z))
        {
            if(stb.enabled)
            {
                stb.Shoot();
            }
            if(ss.enabled)
            {
                ss.Shoot();
            }            
            if(slb.enabled)
            {
                slb.Shoot();
            }
        }
    }
}
