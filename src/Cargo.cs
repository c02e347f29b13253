/*
 * On enable, detaches from its parent and after ten seconds raises the CargoTrigger on the scene's
 * CrashTrigger object; disabling stops that timer and destroys the object.
 */
using UnityEngine;
using System.Collections;

public class Cargo : MonoBehaviour
{
	#region unity_methods
    void OnEnable()
    {
        StartCoroutine("SelfDestruct");
    }

    IEnumerator SelfDestruct()
    {
        transform.parent = null;

        yield return new WaitForSeconds(10f);

		FindObjectOfType<CrashTrigger>().GetComponent<CargoTrigger>().RaiseEvent();
    }

    void OnDisable()
    {
        StopCoroutine("SelfDestruct");

        Destroy(gameObject);
    }
	#endregion
}
