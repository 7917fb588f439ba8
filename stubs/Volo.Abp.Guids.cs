// Stand-in for ABP's Volo.Abp.Guids package, which is not served here: a generator that gives a new
// Guid on each call.
using System;

namespace Volo.Abp.Guids
{
    public interface IGuidGenerator
    {
        Guid Create();
    }

    public class SimpleGuidGenerator : IGuidGenerator
    {
        public static SimpleGuidGenerator Instance { get; } = new SimpleGuidGenerator();

        public Guid Create()
        {
            return Guid.NewGuid();
        }
    }
}
