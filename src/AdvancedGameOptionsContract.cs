/*
 * Snaps a frame-rate limit to a fixed set of choices, with zero kept apart from the capped values.
 */
namespace TorbeVo;

internal static class AdvancedGameOptionsContract
{
    public static readonly int[] FpsLimits = [60, 90, 120, 144, 0];
    private static readonly int[] CappedFpsLimits = [60, 90, 120, 144];

    public static int NormalizeFpsLimit(int value)
    {
        if (value == 0)
            return 0;
        var nearest = CappedFpsLimits[0];
        // Ties keep the lower value, because only a strictly smaller distance replaces it: 75 maps
        // to 60, and 200 maps to 144.
        var nearestDistance = Math.Abs((long)value - nearest);
        foreach (var candidate in CappedFpsLimits.Skip(1))
        {
            var distance = Math.Abs((long)value - candidate);
            if (distance >= nearestDistance)
                continue;
            nearest = candidate;
            nearestDistance = distance;
        }

        return nearest;
    }
}
