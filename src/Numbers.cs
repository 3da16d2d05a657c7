using UnityEngine;

/// <summary>
/// Turns a whole number of seconds into a compact duration label. SecToString peels off days, hours
/// and minutes by integer division and subtraction, then picks a format from the largest non-zero
/// unit.
/// </summary>
public class Numbers : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public static string SecToString(int sec)
    {
        int remaningTimeSec = sec;
        int d =  remaningTimeSec / (24 * 60 * 60);
        if (d > 0)
        {
            remaningTimeSec = remaningTimeSec - (d * 24 * 60 * 60);
        }

        int h =  remaningTimeSec / (60 * 60);
        if (h > 0)
        {
            remaningTimeSec = remaningTimeSec - (h * 60 * 60);
        }

        int m = remaningTimeSec / (60);
        if (m > 0)
        {
            remaningTimeSec = remaningTimeSec - (m * 60);
        }

        int s = remaningTimeSec;


        // For example, 90061 gives "1d 1h", 3725 gives "1h 2m 5s" and 125 gives "2m 5s". When the
        // next unit is zero, the string ends after the leading unit and a space, so 3600 gives "1h
        // ".
        if (d > 0)
        {
            return d.ToString() + "d " + ((h == 0) ? string.Empty : (h.ToString() + "h"));
        }
        else if (h > 0)
        {
            return h.ToString() + "h " + ((m == 0) ? string.Empty : (m.ToString() + "m " + s.ToString() + "s"));
        }
        else if (m > 0)
        {
        return m.ToString() + "m " + ((s == 0) ? string.Empty : (s.ToString() + "s"));
        }
        else
        {
            return s.ToString() + "s";
        }

        
    }
}
