/*
 * Tracks the player's arm, leg and head. Each part maps to a sprite and to one of three components
 * in its group, of which only one is kept enabled. Start reads which components are already
 * enabled to pick the starting parts. Collected part numbers are queued here and shown through
 * PartQueue. Each hit equips the oldest queued part, and a hit with nothing queued destroys the
 * player, spawns sceneRestarter and triggers rebuildHimText.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PartHolder : MonoBehaviour
{
    /// <summary>
    /// Enum values double as sprite indices and as part numbers in Give and TakeHit: arms 0–2, legs
    /// 3–5, heads 6–8, so sprites needs at least nine entries.
    /// </summary>
    public enum Arm
    {
        Tennis, Leafblower, Sprinkler
    }
    public enum Leg
    {
        Lawnmower = 3, Rollerskate = 4, Pogostick = 5
    }

    public enum Head
    {
        Microwave = 6, Chainsaw = 7, PeanutBrittle = 8
    }

    [SerializeField]
    private List<Sprite> sprites;
    private Arm currentArm;
    private Leg currentLeg;
    private Head currentHead;

    [SerializeField]
    private SpriteRenderer headChild;
    [SerializeField]
    private SpriteRenderer armsChild;
    [SerializeField]
    private SpriteRenderer legsChild;

    /// <summary>
    /// Part numbers in pickup order; Give enqueues here and in PartQueue, and TakeHit dequeues from
    /// both, so the on-screen icons stay in the same order.
    /// </summary>
    Queue<int> collectedParts;

    Shoot_Sprinkler ss;
    Shoot_LeafBlower slb;
    Shoot_TennisBall stb;

    Movement_LawnMower mlm;
    Movement_PogoStick mps;
    Movement_RollerSkates mrs;

    Bomb_Chainsaw bc;
    Bomb_Microwave bm;
    Bomb_PeanutBrittle bpb;

    [SerializeField]
    private PartQueue partQueue;

    [SerializeField]
    private GameObject sceneRestarter;

    [SerializeField]
    private TitleSlideIn2 rebuildHimText;

    // Start is called before the first frame update
    void Start()
    {
        collectedParts = new Queue<int>();
        ss = GetComponent<Shoot_Sprinkler>();
        slb = GetComponent<Shoot_LeafBlower>();
        stb = GetComponent<Shoot_TennisBall>();

        mlm = GetComponent<Movement_LawnMower>();
        mps = GetComponent<Movement_PogoStick>();
        mrs = GetComponent<Movement_RollerSkates>();

        bc = GetComponent<Bomb_Chainsaw>();
        bm = GetComponent<Bomb_Microwave>();
        bpb = GetComponent<Bomb_PeanutBrittle>();

        // Checks run in a fixed order, so if several components in a group start enabled, the
        // first wins and the Set call disables the rest; if none is enabled, that group is left
        // unset.
        if (ss.enabled)
        {
            SetArm(Arm.Sprinkler);
        }
        else if (slb.enabled)
        {
            SetArm(Arm.Leafblower);
        }
        else if (stb.enabled)
        {
            SetArm(Arm.Tennis);
        }

        if(mlm.enabled)
        {
            SetLeg(Leg.Lawnmower);
        }
        else if(mps.enabled)
        {
            SetLeg(Leg.Pogostick);
        }
        else if(mrs.enabled)
        {
            SetLeg(Leg.Rollerskate);
        }

        if (bc.enabled)
        {
            SetHead(Head.Chainsaw);
        }
        else if (bm.enabled)
        {
            SetHead(Head.Microwave);
        }
        else if (bpb.enabled)
        {
            SetHead(Head.PeanutBrittle);
        }
    }

    public void TakeHit()
    {
        // Destroy takes effect at the end of the frame, so the restarter spawn and the title slide
        // below still run.
        if(collectedParts.Count == 0)
        {
            Destroy(gameObject);
            Instantiate(sceneRestarter);
            rebuildHimText.TriggerSlide();
            Debug.Log("DEATH");
        }
        else
        {
            // The oldest part replaces the current one in its group, and the replaced part is not
            // re-queued; with queue [7, 2], one hit equips the Chainsaw head and the next the
            // Sprinkler arm.
            int currentNumber = collectedParts.Dequeue();
            partQueue.RemovePart();
            switch(currentNumber)
            {
                case 0:
                    SetArm(Arm.Tennis);
                    break;
                case 1:
                    SetArm(Arm.Leafblower);
                    break;
                case 2:
                    SetArm(Arm.Sprinkler);
                    break;
                case 3:
                    SetLeg(Leg.Lawnmower);
                    break;
                case 4:
                    SetLeg(Leg.Rollerskate);
                    break;
                case 5:
                    SetLeg(Leg.Pogostick);
                    break;
                case 6:
                    SetHead(Head.Microwave);
                    break;
                case 7:
                    SetHead(Head.Chainsaw);
                    break;
                case 8:
                    SetHead(Head.PeanutBrittle);
                    break;
                // Numbers outside 0–8 only log, but the part has already been removed from both
                // queues.
                default:
                    Debug.Log("default case reached, takehit part");
                    break;
            }
        }
    }
    public void Give(int partNumber)
    {
        // partNumber must be a valid sprites index; 0–8 are the numbers TakeHit can equip.
        collectedParts.Enqueue(partNumber);
        partQueue.AddPart(partNumber, sprites[partNumber]);
    }
    public void SetHead(Head head)
    {
        currentHead = head;
        // The enum value picks the sprite, so Chainsaw = 7 shows sprites[7].
        headChild.sprite = sprites[(int)head];
        switch (head)
        {
            // Enabling a component triggers its OnEnable; NestedMeter follows whichever Bomb
            // component is left enabled.
            case Head.Chainsaw:
                bc.enabled = true;
                bm.enabled = false;
                bpb.enabled = false;
                break;
            case Head.Microwave:
                bc.enabled = false;
                bm.enabled = true;
                bpb.enabled = false;
                break;
            case Head.PeanutBrittle:
                bc.enabled = false;
                bm.enabled = false;
                bpb.enabled = true;
                break;
            default:
                Debug.Log("default case reached sethead");
                break;
        }
    }

    public void SetLeg(Leg leg)
    {
        currentLeg = leg;
        legsChild.sprite = sprites[(int)leg];
        // Switching to the pogo stick re-enables Movement_PogoStick, whose OnEnable resets its
        // cooldown and stops the body.
        switch (leg)
        {
            case Leg.Lawnmower:
                mlm.enabled = true;
                mps.enabled = false;
                mrs.enabled = false;
                break;
            case Leg.Pogostick:
                mlm.enabled = false;
                mps.enabled = true;
                mrs.enabled = false;
                break;
            case Leg.Rollerskate:
                mlm.enabled = false;
                mps.enabled = false;
                mrs.enabled = true;
                break;
            default:
                Debug.Log("default case reached setleg");
                break;
        }
    }

    public void SetArm(Arm arm)
    {
        currentArm = arm;
        armsChild.sprite = sprites[(int)arm];
        switch (arm)
        {
            case Arm.Leafblower:
                slb.enabled = true;
                stb.enabled = false;
                ss.enabled = false;
                break;
            case Arm.Sprinkler:
                slb.enabled = false;
                stb.enabled = false;
                ss.enabled = true;
                break;
            case Arm.Tennis:
                slb.enabled = false;
                stb.enabled = true;
                ss.enabled = false;
                break;
            default:
                Debug.Log("default case reached setarm");
                break;
        }
    }
}
