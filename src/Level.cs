/*
 * Sets up a parking level from the saved "Level" number by choosing a truck, placing it, dropping
 * a parking spot and starting the checkpoint trail. Start reads "Level", and SetParkingPlace picks
 * the truck index and coordinates for that level and stores the index in "MyTruck".
 * VehiclePosition then moves that truck from BRAVELINSmoothCamera.UserTruck, clones ParkingPlace
 * at the target pose and turns on the level's object group and checkpoint group. CheckPoints
 * gathers that group's children named "CheckPoint" into CurrentCP and shows two at a time, and
 * ShowNextPoint steps along the list. The saved "MyTruck" value is the shared state the placement
 * steps read back.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class Level : MonoBehaviour
{
    /// <summary>
    /// SetParkingPlaceScale resizes this object itself before it is cloned, so the clone made in
    /// VehiclePosition carries that scale.
    /// </summary>
    public GameObject ParkingPlace;
    /// <summary>
    /// Holds one checkpoint group per level, indexed by level number minus one, so level 1 uses
    /// element 0.
    /// </summary>
    public Transform[] AllCheckPoints;
    /// <summary>
    /// Holds per-level scenery groups, indexed the same way as AllCheckPoints and switched on in
    /// VehiclePosition.
    /// </summary>
    public Transform[] LevelObjects;
    /// <summary>
    /// Holds the current level's checkpoint group, assigned in VehiclePosition just before
    /// CheckPoints reads it.
    /// </summary>
    public Transform LevelCheckPoints;
    /// <summary>
    /// Lists the current level's checkpoints in hierarchy order; CheckPoints rebuilds it from
    /// scratch each time it runs.
    /// </summary>
    public List<Transform> CurrentCP;
    /// <summary>
    /// Indexes into CurrentCP the point that carries the "CheckPoint" tag; it starts at 0, and
    /// ShowNextPoint advances it.
    /// </summary>
    public int CurrentCheckPoint = 0;

    void Start()
    {
        int level = PlayerPrefs.GetInt("Level");
        SetParkingPlace(level);
        // StartM is called only after SetParkingPlace returns, so it runs with the truck and
        // parking spot already in place.
        GetComponent<BRAVELINSmoothCamera>().StartM();
    }


    /// <summary>
    /// Truck 0 gets a smaller spot, 0.21 by 0.6 on X and Z, while trucks 1 to 3 share 0.25 by 1.2,
    /// and Y stays 1; any other number leaves the current scale unchanged.
    /// </summary>
    void SetParkingPlaceScale(int TruckNo)
    {
        if (TruckNo == 0)
        {
            ParkingPlace.transform.localScale = new Vector3(0.21f, 1f, 0.6f);
        }
        else if (TruckNo == 1)
        {
            ParkingPlace.transform.localScale = new Vector3(0.25f, 1f, 1.2f);
        }
        else if (TruckNo == 2)
        {
            ParkingPlace.transform.localScale = new Vector3(0.25f, 1f, 1.2f);
        }
        else if (TruckNo == 3)
        {
            ParkingPlace.transform.localScale = new Vector3(0.25f, 1f, 1.2f);
        }
    }

    void SetParkingPlace(int Level)
    {
        // Each case writes the truck index to "MyTruck" first because SetParkingPlaceScale and
        // VehiclePosition read it back from PlayerPrefs, and the value stays saved afterward.
        // Levels outside 1 to 25 match no case, so no truck is moved, no spot is made and no
        // checkpoints are set up.
        switch (Level)
        {
            case 1:
                {
                    PlayerPrefs.SetInt("MyTruck", 0);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(24.35f, -9.55f, 20.11f);
                    Vector3 ParkingPos = new Vector3(12.1f, -10.53f, -56.89f);

                    // For level 1, truck 0 is placed at (24.35, -9.55, 20.11) turned 99.29 degrees
                    // about Y, and the spot goes to (12.1, -10.53, -56.89) turned 90 degrees with
                    // the 0.21 by 0.6 scale.
                    VehiclePosition(VehiclePos, 99.29f, ParkingPos, 90f);
                }
                break;
            case 2:
                {
                    PlayerPrefs.SetInt("MyTruck", 1);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(27.27f, -9f, 14.64f);
                    Vector3 ParkingPos = new Vector3(-86.38f, -11.11f, -7.09f);

                    VehiclePosition(VehiclePos, 183.15f, ParkingPos, 78.3f);

                }
                break;
            case 3:
                {
                    PlayerPrefs.SetInt("MyTruck", 2);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(19.99f, -9.66f, -56.09f);
                    Vector3 ParkingPos = new Vector3(59.08f, -13.63f, 201.9f);

                    VehiclePosition(VehiclePos, 2.26f, ParkingPos, -9.809998f);

                }
                break;
            case 4:
                {
                    PlayerPrefs.SetInt("MyTruck", 0);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(-92.99f, -10.1f, -7.67f);
                    Vector3 ParkingPos = new Vector3(22.4f, -10.64f, 4.87f);

                    VehiclePosition(VehiclePos, 99.29001f, ParkingPos, 5.160004f);
                }
                break;
            case 5:
                {
                    PlayerPrefs.SetInt("MyTruck", 1);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(55.43f, -12.533f, 207.39f);
                    Vector3 ParkingPos = new Vector3(-88.25f, -11.12f, -8.15f);

                    VehiclePosition(VehiclePos, 183.15f, ParkingPos, 96.89999f);

                }
                break;
            case 6:
                {
                    PlayerPrefs.SetInt("MyTruck", 3);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(21.28f, -9.45f, -51.45f);
                    Vector3 ParkingPos = new Vector3(35.28f, -15.51f, 215.02f);

                    VehiclePosition(VehiclePos, 0f, ParkingPos, 8f);

                }
                break;


            case 7:
                {
                    PlayerPrefs.SetInt("MyTruck", 2);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(9.71f, -14.65f, 225.77f);
                    Vector3 ParkingPos = new Vector3(30.08f, -10.64f, 12.9f);

                    VehiclePosition(VehiclePos, 191.5f, ParkingPos, 8f);

                }
                break;




            case 8:
                {
                    PlayerPrefs.SetInt("MyTruck", 1);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(35.65f, -14.43f, 219.67f);
                    Vector3 ParkingPos = new Vector3(28.7f, -10.64f, 17.47f);

                    VehiclePosition(VehiclePos, 183.15f, ParkingPos, -36.5f);

                }
                break;



            case 9:
                {
                    PlayerPrefs.SetInt("MyTruck", 0);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(23.75f, -9.62f, 19.94f);
                    Vector3 ParkingPos = new Vector3(55.26f, -13.63f, 198.69f);

                    VehiclePosition(VehiclePos, 99.29001f, ParkingPos, -15.7f);
                }
                break;
            case 10:
                {
                    PlayerPrefs.SetInt("MyTruck", 2);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(22.95f, -14.65f, 231.6f);
                    Vector3 ParkingPos = new Vector3(-88.39f, -11.12f, -8.3f);

                    VehiclePosition(VehiclePos, -90f, ParkingPos, 92.29999f);

                }
                break;
            case 11:
                {
                    PlayerPrefs.SetInt("MyTruck", 1);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(7.9f, -9.46f, -56.94f);
                    Vector3 ParkingPos = new Vector3(20.15f, -15.5f, 230.27f);

                    VehiclePosition(VehiclePos, 96.2f, ParkingPos, 90.00001f);

                }
                break;
            case 12:
                {
                    PlayerPrefs.SetInt("MyTruck", 0);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(-98.62f, -10.06f, 3.421f);
                    Vector3 ParkingPos = new Vector3(69.15f, -13.634f, 201.21f);

                    VehiclePosition(VehiclePos, 180f, ParkingPos, 4.100006f);

                }
                break;


            case 13:
                {
                    PlayerPrefs.SetInt("MyTruck", 2);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(10.39f, -9.66f, -58.03f);
                    Vector3 ParkingPos = new Vector3(-97.67f, -11.12f, 0.7700005f);

                    VehiclePosition(VehiclePos, 95.96002f, ParkingPos, 0f);

                }
                break;
            case 14:
                {
                    PlayerPrefs.SetInt("MyTruck", 3);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(36.05f, -14.42f, 219.78f);
                    Vector3 ParkingPos = new Vector3(-87.1f, -11.126f, -7.44f);

                    VehiclePosition(VehiclePos, 180f, ParkingPos, -105.4f);

                }
                break;
            case 15:
                {
                    PlayerPrefs.SetInt("MyTruck", 0);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(6.51f, -9.52f, -57f);
                    Vector3 ParkingPos = new Vector3(-97.68f, -11.126f, -1.37f);

                    VehiclePosition(VehiclePos, 90f, ParkingPos, -2.5f);

                }
                break;


            case 16:
                {
                    PlayerPrefs.SetInt("MyTruck", 2);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(24.49f, -9.78f, 21.17f);
                    Vector3 ParkingPos = new Vector3(69.96f, -13.62f, 198.23f);

                    VehiclePosition(VehiclePos, 109.2f, ParkingPos, 96.4f);

                }
                break;




            case 17:
                {
                    PlayerPrefs.SetInt("MyTruck", 3);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(3.62f, -14.29f, 104.57f);
                    Vector3 ParkingPos = new Vector3(-97.66f, -11.1249f, 0.76f);

                    VehiclePosition(VehiclePos, -109.05f, ParkingPos, 0f);

                }
                break;


            case 18:
                {
                    PlayerPrefs.SetInt("MyTruck", 0);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(20.934f, -10.019f, -65.978f);
                    Vector3 ParkingPos = new Vector3(72.1f, -13.636f, 196.85f);

                    VehiclePosition(VehiclePos, -117.65f, ParkingPos, -15.30542f);

                }
                break;



            case 19:
                {
                    PlayerPrefs.SetInt("MyTruck", 2);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(-98.165f, -10.266f, 4.263f);
                    Vector3 ParkingPos = new Vector3(56.34f, -13.635f, 202.97f);

                    VehiclePosition(VehiclePos, 187.25f, ParkingPos, -2.899994f);

                }
                break;


            case 20:
                {
                    PlayerPrefs.SetInt("MyTruck", 1);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(32.2f, -9.54f, 13.38f);
                    Vector3 ParkingPos = new Vector3(58.6f, -13.63f, 202.93f);

                    VehiclePosition(VehiclePos, 180f, ParkingPos, -29.1f);

                }
                break;




            case 21:
                {
                    PlayerPrefs.SetInt("MyTruck", 3);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(35.84f, -14.29f, 218.8f);
                    Vector3 ParkingPos = new Vector3(-86.75f, -11.1231f, -6.16f);

                    VehiclePosition(VehiclePos, 180f, ParkingPos, 66.5f);

                }
                break;




            case 22:
                {
                    PlayerPrefs.SetInt("MyTruck", 2);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(8.72f, -9.69f, -57.05f);
                    Vector3 ParkingPos = new Vector3(34.7f, -15.51f, 216.38f);

                    VehiclePosition(VehiclePos, 92.97f, ParkingPos, 13.15f);

                }
                break;
            case 23:
                {
                    PlayerPrefs.SetInt("MyTruck", 0);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(36.57f, -14.45f, 219.58f);
                    Vector3 ParkingPos = new Vector3(28.85f, -10.655f, 15.5f);

                    VehiclePosition(VehiclePos, 180f, ParkingPos, 8.38f);
                }
                break;
            case 24:
                {
                    PlayerPrefs.SetInt("MyTruck", 1);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(55.41f, -12.56f, 206.65f);
                    Vector3 ParkingPos = new Vector3(19.66f, -10.56f, -49.88f);

                    VehiclePosition(VehiclePos, 180f, ParkingPos, -19.6f);
                }
                break;


            case 25:
                {
                    // Level 25 is the last case and uses truck 3, as levels 6, 14, 17 and 21 do.
                    PlayerPrefs.SetInt("MyTruck", 3);
                    SetParkingPlaceScale(PlayerPrefs.GetInt("MyTruck"));
                    Vector3 VehiclePos = new Vector3(30.04f, -9.54f, 12.36f);
                    Vector3 ParkingPos = new Vector3(57.89f, -13.62f, 204.46f);

                    VehiclePosition(VehiclePos, 185.61f, ParkingPos, -30.91f);

                }
                break;

        }
    }

    /// <summary>
    /// Both rotations are pure turns about the Y axis, in degrees, that replace whatever rotation
    /// the truck had before.
    /// </summary>
    void VehiclePosition(Vector3 VehiclePos, float RotV_Y, Vector3 ParkingPos, float RotP_Y)
    {
        // Set Vehicle Position and Rotation
        GetComponent<BRAVELINSmoothCamera>().UserTruck[PlayerPrefs.GetInt("MyTruck")].transform.position = VehiclePos;
        // UserTruck is indexed by the saved "MyTruck" value, so it needs an entry for every truck
        // index the levels use, and the other trucks are left untouched.
        GetComponent<BRAVELINSmoothCamera>().UserTruck[PlayerPrefs.GetInt("MyTruck")].transform.rotation = Quaternion.Euler(0, RotV_Y, 0);

        // Set Parking Position with Rotation
        Instantiate(ParkingPlace, ParkingPos, Quaternion.Euler(0, RotP_Y, 0));

        //Enable Check Points
        LevelObjects[PlayerPrefs.GetInt("Level") - 1].gameObject.SetActive(true);
        // Level is 1-based while these arrays are 0-based, so level 7 turns on LevelObjects[6] and
        // AllCheckPoints[6], and both arrays need an entry for every level that is played.
        AllCheckPoints[PlayerPrefs.GetInt("Level") - 1].gameObject.SetActive(true);
        LevelCheckPoints = AllCheckPoints[PlayerPrefs.GetInt("Level") - 1];
        // The group must already be active and assigned to LevelCheckPoints, as the two lines
        // above do, because CheckPoints collects only active children.
        CheckPoints();
    }
    void CheckPoints()
    {
        // GetComponentsInChildren returns the group itself and its active descendants depth first,
        // so the exact-name filter below keeps only the points, and inactive children are never
        // collected.
        Transform[] children = LevelCheckPoints.GetComponentsInChildren<Transform>();
        CurrentCP = new List<Transform>();
        for (int i = 0; i < children.Length; i++)
        {
            if (children[i].name == "CheckPoint")
            {
                CurrentCP.Add(children[i]);
            }
        }
        // Hides every collected point so that only the two shown below stay visible, whatever
        // state the scene left them in.
        for (int i = 0; i < CurrentCP.Count; i++)
        {
            CurrentCP[i].gameObject.SetActive(false);
        }
        // With CurrentCheckPoint at 0, points 0 and 1 become visible and only point 0 carries the
        // "CheckPoint" tag. The list must hold at least CurrentCheckPoint plus two points for
        // these lines to run.
        CurrentCP[CurrentCheckPoint].gameObject.SetActive(true);
        CurrentCP[CurrentCheckPoint].gameObject.tag = "CheckPoint";
        CurrentCP[CurrentCheckPoint + 1].gameObject.SetActive(true);
        CurrentCP[CurrentCheckPoint + 1].gameObject.tag = "Untagged";
    }
    /// <summary>
    /// Moves the tag one step along CurrentCP by hiding the current point, tagging the next one,
    /// increasing the index and then revealing the point after that if it exists.
    /// </summary>
    public void ShowNextPoint()
    {
        CurrentCP[CurrentCheckPoint].gameObject.SetActive(false);
        // This guard keeps the tag change inside the list when the current point is the last one.
        if (CurrentCheckPoint + 1 < CurrentCP.Count)
        {
            CurrentCP[CurrentCheckPoint + 1].gameObject.tag = "CheckPoint";
        }
        //+++++++++++++++++++++++Increment++++++++++++++++++++++++++++
        CurrentCheckPoint++;
        // With 5 points and the index at 3, point 3 is hidden, point 4 gets the tag and the index
        // becomes 4; since 5 < 5 fails, no new point is revealed.
        if (CurrentCheckPoint + 1 < CurrentCP.Count)
        {
            CurrentCP[CurrentCheckPoint + 1].gameObject.SetActive(true);
            CurrentCP[CurrentCheckPoint + 1].gameObject.tag = "Untagged";
        }
    }
}
