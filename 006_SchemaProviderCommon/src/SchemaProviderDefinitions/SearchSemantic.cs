namespace SchemaProviderDefinitions
{
    /// <summary>
    /// Kinds of search a catalog browser offers; each maps to the field names a schema uses for it.
    /// </summary>
    public enum SearchSemantic
    {
        None = 0,
        Title = 1,
        Abstract = 2,
        Keyword = 3,
        CreationDate = 4,
        PublishedDate = 5,
        ModifiedDate = 6,
        GeneralDate = 7,
        File_Data_Type = 8,
        Organizational_Role = 9,
        Resource_Type = 10,
        CreateDate = 11,
        EffectiveDate = 12,
        RevisionDate = 13,
        ReviewDate = 14
    }

    /// <summary>
    /// The date searches. Each member has the number of the SearchSemantic member of the same
    /// name, since SearchSemanticsDictionary.DateSearchSemantics converts them by number.
    /// </summary>
    public enum DateSearchSemantic
    {
        CreateDate = SearchSemantic.CreateDate,
        EffectiveDate = SearchSemantic.EffectiveDate,
        RevisionDate = SearchSemantic.RevisionDate,
        ReviewDate = SearchSemantic.ReviewDate
    }
}
