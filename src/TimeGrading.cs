using UnityEngine;

/// <summary>
/// Grades the time since the mission began: A within the first time, B within the second, C
/// beyond.
/// </summary>
public class TimeGrading : MonoBehaviour
{
    [SerializeField] private float _timeForA;
    [SerializeField] private float _timeForB;

    private float _startTime;

    public Grade TimeGrade
    {
        get
        {
            float elapsed = Time.time - _startTime;

            if (elapsed <= _timeForA)
            {
                return Grade.A;
            }

            if (elapsed <= _timeForB)
            {
                return Grade.B;
            }

            return Grade.C;
        }
    }

    // ---- MonoBehaviour API

    void Start()
    {
        _startTime = Time.time;
    }
}
