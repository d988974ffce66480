/*
 * Lists the result source kinds; NONE is the first member, so it is the default value.
 */
namespace LANNOLOR.Amelia.ResultViewModule.ResultBackNode
{
    public enum ResultTypeEnum { NONE, MIKE1DResults, MOUSEResults, EPANETResults, SWMM5Results, OverlandResults, ExternalTimeserials }
}
