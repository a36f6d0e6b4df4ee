/*
 * Formats a number of seconds as minutes:seconds:milliseconds, padded with zeros to 2, 2 and 3
 * digits. For example, 75.25 gives 01:15:250.
 */
using UnityEngine;

public static class Utility
{
    public static string TimeToString(float Time)
    {
        int minut = (int)(Time / 60);
        int seconds = (int)(Time % 60);
        int miliseconds = (int)((Time - (int)Time) * 1000);

        string text = "";

        if (minut < 10)
        {
            text = text + "0";
        }
        text = text + minut + ":";

        if (seconds < 10)
        {
            text = text + "0";
        }
        text = text + seconds + ":";

        // Pads milliseconds to three digits, so 5 becomes 005. Minutes above 99 are not cut and
        // just take more digits.
        if (miliseconds < 100)
        {
            text = text + "0";
            if (miliseconds < 10)
            {
                text = text + "0";
            }
        }
        text = text + miliseconds;
        return text;
    }
}
