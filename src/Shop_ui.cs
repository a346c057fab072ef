/*
 * Eases the object's rotation toward targetAngle, with the left and right buttons shifting the
 * target yaw by 120 degrees per click.
 */
using UnityEngine;

public class Shop_ui : MonoBehaviour {
    public float temp;
    public Vector3 targetAngle = Vector3.zero;
    private Vector3 currentAngle;
    public void Start()
    {
        temp = 0;
        currentAngle = transform.eulerAngles;
    }

    // Update is called once per frame
    public void Update()
    {
        // Each frame closes a deltaTime fraction of the remaining gap, e.g. 2% at 0.02 s, wrapping
        // the shorter way round.
        currentAngle = new Vector3(Mathf.LerpAngle(currentAngle.x, targetAngle.x, Time.deltaTime),
                                    Mathf.LerpAngle(currentAngle.y, (targetAngle.y+ temp), Time.deltaTime),
                                    Mathf.LerpAngle(currentAngle.z, targetAngle.z, Time.deltaTime));
        transform.eulerAngles = currentAngle;
    }
    public void LeftBtnClicked()
    {
        temp-= 120;
    }
    public void RightBtnClicked()
    {
        temp += 120;
    }
}
