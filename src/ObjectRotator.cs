/*
 * Spins an object about one local axis and can pop it in by tweening its scale from zero to one.
 * OnEnable may start that scale tween. Update rotates only while playAtStart is set.
 */
using UnityEngine;

public class ObjectRotator : MonoBehaviour
{
    [SerializeField]
    private bool scaleUpAnimation;
    [SerializeField]
    private bool playAtStart;
    [SerializeField]
    private bool scaleAtStart;

    public enum Direction
    {
        X,
        Y,
        Z
    }
    public Direction direction;
    public float rotationSpeed;
    [SerializeField]
    private float scaleTime = 3.0f;

    private void OnEnable()
    {
        if (scaleAtStart)
        {
            StartAnimation();
        }

        // StartAnimation already zeroes the scale when it runs. With scaleUpAnimation but not
        // scaleAtStart, the object stays at zero scale until StartAnimation is called.
        if (scaleUpAnimation)
        {
            this.transform.localScale = Vector3.zero;
        }
        
    }

    void Update()
    {
        if (playAtStart)
        {
            // The vector is a unit axis, so the object turns rotationSpeed degrees per second in
            // local space. For example, speed 90 at 60 fps turns it 1.5 degrees per frame.
            this.transform.Rotate(new Vector3((direction == Direction.X ? 1 : 0), (direction == Direction.Y ? 1 : 0), (direction == Direction.Z ? 1 : 0)) * Time.deltaTime * rotationSpeed);
        }
    }

    public void StartAnimation()
    {
        // check if we want to scale up
        if (scaleUpAnimation)
        {
            // set teh size to 0
            this.transform.localScale = Vector3.zero;

            // start up the tween scale
            TweenScale.Begin(this.gameObject, scaleTime, Vector3.one);
        }
    }
}
