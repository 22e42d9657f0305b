/*
 * Holds a distribution's address, protocol, name and description, all set by the constructor or by
 * the public setters. Reading the name falls back to the address when no usable name is stored.
 */
namespace SchemaProviderCommon
{
    using SchemaProviderDefinitions;

    public class DistributionInfo : IDistributionInfo
    {
        public DistributionInfo(string url, string protocol, string name, string description)
        {
            Url = url;
            Protocol = protocol;
            Name = name;
            Description = description;
        }

        public string Url { get; set; }

        public string Protocol { get; set; }

        private string _name;
        public string Name
        {
            get 
            {
                // The getter trims the stored name in place, so a name of only spaces becomes
                // empty and Url is returned; for example, "  " gives Url.
                if (_name != null)
                    _name = _name.Trim();
                return string.IsNullOrEmpty(_name) ? Url : _name;
            }
            set
            {
                _name = value;
            }
        }

        public string Description { get; set; }
    }
}
