public class Gameplay1
{
    // Set to 1 when leaving a level of the second mode, so the garage opens its level panel.
    public static int nextcheck1;
}
