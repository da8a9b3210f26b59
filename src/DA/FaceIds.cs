namespace DA
{
    /// <summary>
    /// A known face of the collection: the member's name and its face id.
    /// </summary>
    public class FaceIds
    {
        public string Name { get; set; }
        /// <summary>
        /// The face id; deleteface matches it against element text, not Name.
        /// </summary>
        public string Value { get; set; }
    }
}
