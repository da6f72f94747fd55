/*
 * Hands out string ids for attachment processors and maps them back. Ids freed by Remove are
 * stacked and handed out again before new ones are numbered. The dictionary also serves as the
 * lock for every access to the map, the counter and the stack.
 */
using System.Collections.Generic;
using NORSALIO.Common.Utils;

namespace NORSALIO.ComFacade
{
    public class AttachmentsProcessorRegistry : IAttachmentsProcessorRegistry
    {
        private readonly Dictionary<string, IAttachmentsProcessor> registry = new Dictionary<string, IAttachmentsProcessor>();             
        private int nextId = 0;
        private readonly Stack<string> idsToReuse = new Stack<string>();

        public string Add(IAttachmentsProcessor attachmentProcessor)
        {
            NORSALIOAssert.NotNull(attachmentProcessor, "attachmentProcessor");
            NORSALIOAssert.Argument(!registry.ContainsValue(attachmentProcessor), "attachmentProcessor", "AttachmentsProcessorRegistry can't contains duplicate items");
            string id;
            lock (registry)
            {
                // Freed ids come back in last-in, first-out order. With ids 0, 1 and 2 in use,
                // removing 1 and then 2 makes the next adds get AttachmentProcessor2, then
                // AttachmentProcessor1, then AttachmentProcessor3.
                if (idsToReuse.Count > 0)
                {
                    id = idsToReuse.Pop();
                }
                else
                {
                    // The counter is post-incremented, so the first new id is
                    // AttachmentProcessor0.
                    id = "AttachmentProcessor" + (nextId++);
                }
                registry.Add(id, attachmentProcessor);
            }
            return id;
        }

        public IAttachmentsProcessor Get(string id)
        {
            // Only the empty string is rejected here. A null id reaches the dictionary indexer,
            // which throws ArgumentNullException.
            NORSALIOAssert.Argument(id != "", "id", "This parameter must be not empty");
            IAttachmentsProcessor processor;
            lock (registry)
            {
                // An id that is not registered makes the indexer throw KeyNotFoundException.
                processor = registry[id];
            }
            return processor;
        }

        public void Remove(string id)
        {
            lock (registry)
            {
                // Pushed only when the id was registered, so each freed id is handed out once.
                if (registry.Remove(id))
                {
                    idsToReuse.Push(id);
                }
            }
        }
    }
}
