/*
 * Web form of a grade override, giving the grade with its replacement label and code.
 */
namespace Simpler.Championships.Service.Transport.WebApi
{
    public class WebGradeOverride
    {
        public string Grade { get; set; }

        public string Override { get; set; }

        public string Code { get; set; }
    }
}
