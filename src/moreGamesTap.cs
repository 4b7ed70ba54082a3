/*
 * Turns a tap or left click on a collider into opening a link. Update calls tapManager every
 * frame, which builds a main-camera ray from an ended first touch or a mouse release, raycasts,
 * and maps the hit object's exact name to an ID that openWebpage matches to one URL.
 */
using System;
using UnityEngine;

[Serializable]
public class moreGamesTap : MonoBehaviour
{
    private RaycastHit hitInfo;

    private Ray ray;

    public virtual void Update()
    {
        tapManager();
    }

    public virtual void tapManager()
    {
        // An ended touch takes priority over the mouse, and only the first touch is checked.
        // Frames with neither event return before any raycast.
        if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Ended)
            ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
        else if (Input.GetMouseButtonUp(0))
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        else
            return;
        if (Physics.Raycast(ray, out hitInfo))
        {
            var touchedObject = hitInfo.transform.gameObject;
            MonoBehaviour.print("Hit: " + touchedObject.name);
            var objectName = touchedObject.name;
            // Names must match exactly, case included, so an object named __snakefull opens
            // nothing. Unlisted names and misses are ignored.
            if (objectName == "__snakeFree")
            {
                openWebpage(1);
            }
            else if (objectName == "__snakeFull")
            {
                openWebpage(2);
            }
            else if (objectName == "__BTMFREE")
            {
                openWebpage(3);
            }
            else if (objectName == "__BTMFULL")
            {
                openWebpage(4);
            }
            else if (objectName == "__BrirevoWeb")
            {
                openWebpage(5);
            }
            else if (objectName == "__BrirevoFacebook")
            {
                openWebpage(6);
            }
        }
    }

    public virtual void openWebpage(int _ID)
    {
        // The checks are separate ifs, but the IDs differ, so at most one URL opens per call. IDs
        // outside 1 to 6 do nothing.
        if (_ID == 1)
            Application.OpenURL("market://details?id=com.BrirevoDev.SnakesInAquaFree");
        if (_ID == 2)
            Application.OpenURL("market://details?id=com.BrirevoDev.SnakesInAqua");
        if (_ID == 3)
            Application.OpenURL("market://details?id=com.BrirevoDev.BombTheMonstersFree");
        if (_ID == 4)
            Application.OpenURL("market://details?id=com.BrirevoDev.BombTheMonsters");
        if (_ID == 5)
            Application.OpenURL("http://www.gamestudio.example");
        if (_ID == 6)
            Application.OpenURL("https://www.facebook.com/example.studio.page");
    }

    public virtual void Main()
    {
    }
}
