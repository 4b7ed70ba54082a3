/*
 * Static coroutine helpers that glide a game piece across the board in the XY plane, one frame per
 * yield. Each helper moves a progress value t up by Time.deltaTime * _speed every frame, so each
 * segment lasts about 1/_speed seconds; a speed of 2 gives about half a second. The caller runs
 * the returned enumerator with StartCoroutine. The helpers keep no state of their own, and they
 * write position only through setBeanX and setBeanY, which leave z unchanged.
 */
using System;
[Serializable]
public class AnimationClass : UnityEngine.MonoBehaviour
{
    
    public AnimationClass()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
    
    private static void setBeanX(UnityEngine.GameObject _bean, float _x)
    {
        // Transform.position returns a Vector3 copy, so the copy is read, edited and assigned
        // back; assigning .x directly on the property would not compile.
        var position = _bean.transform.position;
        position.x = _x;
        _bean.transform.position = position;
    }
    
    private static void setBeanY(UnityEngine.GameObject _bean, float _y)
    {
        var position = _bean.transform.position;
        position.y = _y;
        _bean.transform.position = position;
    }
    
    public static System.Collections.IEnumerator moveBeanToStartPoint(UnityEngine.GameObject _bean, UnityEngine.Transform[] _cells, int[] _startIndexForPlayers, int _playerIndex, float _speed)
    {
        // The origin is captured once, but the target cell is read again every frame. SmoothStep
        // therefore eases from a fixed start toward wherever that cell currently is, and it clamps
        // the last overshoot of t so the piece lands exactly on the cell.
        var startPos = _bean.transform.position;
        float t = 0;
        while (t <= 1.0f)
        {
            t += (UnityEngine.Time.deltaTime * _speed);
            setBeanX(_bean, UnityEngine.Mathf.SmoothStep(startPos.x, _cells[_startIndexForPlayers[_playerIndex]].position.x, t));
            setBeanY(_bean, UnityEngine.Mathf.SmoothStep(startPos.y, _cells[_startIndexForPlayers[_playerIndex]].position.y, t));
            yield return null;
        }
    }
    
    public static System.Collections.IEnumerator moveBeanToNewCell(int _start, int _end, int _playerIndex, UnityEngine.GameObject _bean, UnityEngine.Transform[] _cells, float _speed)
    {
        // Step cnt lerps from _cells[_start + cnt - 1] to _cells[_start + cnt]. With _start 5 and
        // _end 8 the piece moves 4→5, 5→6, 6→7 and stops on _cells[_end - 1]. If _end is not above
        // _start, nothing moves.
        var totalStep = (_end - _start);
        for (var cnt = 0; cnt < totalStep; cnt++)
        {
            {
                float t = 0;
                while (t <= 1.0f)
                {
                    t += (UnityEngine.Time.deltaTime * _speed);
                    setBeanX(_bean, UnityEngine.Mathf.Lerp(_cells[(_start + (cnt - 1))].transform.position.x, _cells[(_start + cnt)].transform.position.x, t));
                    setBeanY(_bean, UnityEngine.Mathf.Lerp(_cells[(_start + (cnt - 1))].transform.position.y, _cells[(_start + cnt)].transform.position.y, t));
                    yield return null;
                }
            }
        }
    }
    
    public static System.Collections.IEnumerator moveBeanInFinalCell(int _start, int _end, int _playerIndex, UnityEngine.GameObject _bean, UnityEngine.GameObject[] _cells, float _speed)
    {
        // Unlike moveBeanToNewCell, step cnt runs from _cells[_start + cnt] to _cells[_start + cnt
        // + 1], so _start 1 and _end 3 moves 1→2, 2→3 and ends on _cells[_end].
        var totalStep = (_end - _start);
        for (var cnt = 0; cnt < totalStep; cnt++)
        {
            {
                float t = 0;
                while (t <= 1.0f)
                {
                    t += (UnityEngine.Time.deltaTime * _speed);
                    setBeanX(_bean, UnityEngine.Mathf.Lerp(_cells[(_start + cnt)].transform.position.x, _cells[((_start + cnt) + 1)].transform.position.x, t));
                    setBeanY(_bean, UnityEngine.Mathf.Lerp(_cells[(_start + cnt)].transform.position.y, _cells[((_start + cnt) + 1)].transform.position.y, t));
                    yield return null;
                }
            }
        }
    }
    
    public static System.Collections.IEnumerator moveBeanToNewFinalCell(int _start, int _end, int _playerIndex, int _startIndexForPlayer, UnityEngine.GameObject _bean, UnityEngine.Transform[] _cells, UnityEngine.GameObject[] _playerLandingCells, float _speed)
    {
        float t = 0, t2 = 0;
        var totalStep = (_end - _start);
        // The steps past 40 + _startIndexForPlayer count as final steps, and the rest of totalStep
        // is walked on normal cells. Example: _start 35, _end 43 and start index 0 give totalStep
        // 8, 3 final steps and 5 normal steps.
        var stepInsideFinalCells = ((_end - 40) - _startIndexForPlayer);
        var stepInsideNormalCells = (totalStep - stepInsideFinalCells);
        if (stepInsideNormalCells != 0)
        {
            // Part 1 uses the same cnt - 1 → cnt pattern as moveBeanToNewCell; in the example it
            // moves 34→35 through 38→39.
            for (var cnt = 0; cnt < stepInsideNormalCells; cnt++)
            {
                t = 0;
                while (t <= 1.0f)
                {
                    UnityEngine.Debug.Log("Movement part 1. Move inside normal cells.");
                    t += (UnityEngine.Time.deltaTime * _speed);
                    setBeanX(_bean, UnityEngine.Mathf.Lerp(_cells[(_start + (cnt - 1))].transform.position.x, _cells[(_start + cnt)].transform.position.x, t));
                    setBeanY(_bean, UnityEngine.Mathf.Lerp(_cells[(_start + (cnt - 1))].transform.position.y, _cells[(_start + cnt)].transform.position.y, t));
                    yield return null;
                }
            }
        }
        else
        {
            // With no normal steps, t is forced to 1 so that the transit in part 2 still runs.
            t = 1;
        }
        if ((t >= 1))
        {
            t2 = 0;
            while (t2 <= 1.0f)
            {
                UnityEngine.Debug.Log("Movement part 2. Transit between normal and final cells.");
                t2 += (UnityEngine.Time.deltaTime * _speed);
                // The transit starts from the last cell part 1 reached (39 in the example) and
                // ends on _playerLandingCells[0], which uses up the first final step.
                setBeanX(_bean, UnityEngine.Mathf.Lerp(_cells[(_start + (stepInsideNormalCells - 1))].transform.position.x, _playerLandingCells[0].transform.position.x, t2));
                setBeanY(_bean, UnityEngine.Mathf.Lerp(_cells[(_start + (stepInsideNormalCells - 1))].transform.position.y, _playerLandingCells[0].transform.position.y, t2));
                yield return null;
            }
        }
        if (((t2 >= 1) 
                    && (stepInsideFinalCells > 1)))
        {
            // Landing cell 0 was already reached, so this loop hops i - 1 → i from i = 1. In the
            // example it moves 0→1 and then 1→2. With one final step or fewer it is skipped.
            for (var i = 1; (i < stepInsideFinalCells); i++)
            {
                {
                    float t3 = 0;
                    while (t3 <= 1.0f)
                    {
                        UnityEngine.Debug.Log("Movement part 3. Move inside final cells to final destination.");
                        t3 += (UnityEngine.Time.deltaTime * _speed);
                        setBeanX(_bean, UnityEngine.Mathf.Lerp(_playerLandingCells[(i - 1)].transform.position.x, _playerLandingCells[i].transform.position.x, t3));
                        setBeanY(_bean, UnityEngine.Mathf.Lerp(_playerLandingCells[(i - 1)].transform.position.y, _playerLandingCells[i].transform.position.y, t3));
                        yield return null;
                    }
                }
            }
        }
        else
        {
            UnityEngine.Debug.Log("We are at desired position inside final cells. no need for further movement.");
        }
    }
    
    public static System.Collections.IEnumerator moveBeanOutside(UnityEngine.GameObject _bean, UnityEngine.GameObject _targetOutsideCell, float _speed)
    {
        // Same eased move as moveBeanToStartPoint, toward one target object whose position is read
        // again every frame.
        var startPos = _bean.transform.position;
        float t = 0;
        while (t <= 1.0f)
        {
            t += (UnityEngine.Time.deltaTime * _speed);
            setBeanX(_bean, UnityEngine.Mathf.SmoothStep(startPos.x, _targetOutsideCell.transform.position.x, t));
            setBeanY(_bean, UnityEngine.Mathf.SmoothStep(startPos.y, _targetOutsideCell.transform.position.y, t));
            yield return null;
        }
    }
    
    public virtual void Main()
    {
    }
}
