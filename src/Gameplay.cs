public class Gameplay
{
    // Set to 1 when leaving a level of the first mode, so the garage opens its level panel.
    public static int nextcheck;
}
