using UnityEngine;

public class Trajectory
{
    /*
        *   Computes the initial velocity of a projectile so that it follows a parabola from origin to target.
        *   The origin and target positions need to be in the same reference space.
        */



    public static Vector2 GetParableInitialVelocity(Vector3 origin, Vector3 target,float offsetY=0f)
    {
        // Clamped below to 0.1 so the divisions by a never divide by zero.
        float a =  Physics2D.gravity.magnitude;                     
        float z = Mathf.Abs( target.y - origin.y+offsetY);                

        float distance_x = Mathf.Abs(target.x - origin.x);          //horizontal distance as a positive number

        float velocity_y = 0,velocity_x = 0, target_time = 0;       //reset 
       
        // Keeps the fall time in the "below" branch above zero.
        if(z<0.1f)
        {
            z = 0.1f;
        }
        if(a<0.1f)
        {
            a = 0.1f;
        }

        // Apex at target height: with a=9.81, z=2, vy≈6.26 and t≈0.64, so dx=5 gives vx≈7.8.
        if (target.y - origin.y > 1f)            //above the initlaized object
        {
            velocity_y = Mathf.Sqrt(2 * a * z);

            target_time = velocity_y / a;

            velocity_x = distance_x / target_time;

        }
        else if(target.y - origin.y < -1f) //below
        {
            // Launched horizontally, so the flight time is the free-fall time over z.
            velocity_y = 0f;
        
            target_time = Mathf.Sqrt(2 * (z / a));

            velocity_x = (distance_x / target_time);
            
        }
        else
        {
            // Height dx/4 gives a 45° launch with vx equal to vy; dx=8 gives about 6.26 for both.
            z = distance_x / 4;
            velocity_y = Mathf.Sqrt(2 * a * z);// normal

            target_time = 2 * velocity_y / a  ;

            velocity_x = distance_x / target_time;// normal
        }

        if(velocity_y == 0 && velocity_x == 0)
        {
            return Vector2.zero;
        }
        else
        {
            // Mirrors vx toward the target's side. Any NaN result falls through to zero.
            if (target.x - origin.x > 0 && !float.IsNaN( velocity_y) && !float.IsNaN( velocity_x))
            {
                
                return new Vector2(velocity_x, velocity_y);
            }
            else if (!float.IsNaN( velocity_y) && !float.IsNaN( velocity_x))
            {
               
                return new Vector2(-velocity_x, velocity_y);
            }
            else //avoid returning a NaN value
            {
                return Vector2.zero;
            }
        }

    }





}
