using UnityEngine;

/// <summary>
/// Attach to the landing spot. Grades the distance from the "Player"-tagged aircraft: A within the
/// first distance, B within the second, C beyond.
/// </summary>
public class PositionGrading : MonoBehaviour
{
    private const string _playerTag = "Player";

    [SerializeField] private float _distanceForA;
    [SerializeField] private float _distanceForB;

    public Grade PositionGrade
    {
        get
        {
            GameObject player = GameObject.FindWithTag(_playerTag);
            float distance = Vector3.Distance(player.transform.position, transform.position);

            if (distance <= _distanceForA)
            {
                return Grade.A;
            }

            if (distance <= _distanceForB)
            {
                return Grade.B;
            }

            return Grade.C;
        }
    }
}
