using System.Collections.Generic;

namespace Brarovo.Framework.Common.Print.Tags
{
    // The element names a tape understands: it skips elements of other names with all they hold.
    public class TagSet
    {
        private readonly HashSet<string> tags;

        public TagSet(params string[] tags)
        {
            this.tags = new HashSet<string>(tags);
        }

        public bool Contains(string tag)
        {
            return tags.Contains(tag);
        }
    }
}
