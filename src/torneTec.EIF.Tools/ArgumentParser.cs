namespace torneTec.EIF.Tools
{
    using System;
    using System.Collections;
    using System.Linq;

    /// <summary>
    /// Checks the arguments that a generator is given against its parameter sets.
    /// </summary>
    public static class ArgumentParser
    {
        /// <summary>
        /// Finds the first parameter set that the arguments fit: as many values as types, each an instance of the type at its place.
        /// </summary>
        /// <returns>the index of that parameter set, or -1 when none fits.</returns>
        public static int CheckArgumentSchema(IList args, Type[][] parameterSets)
        {
            for (var i = 0; i < parameterSets.Length; ++i)
            {
                var types = parameterSets[i];
                // The count is checked first, so args[place] is always in range. A null argument
                // fits no type.
                if (args.Count == types.Length && types.Select((type, place) => type.IsInstanceOfType(args[place])).All(fits => fits))
                {
                    return i;
                }
            }

            // Also when parameterSets is empty.
            return -1;
        }
    }
}
