/*
 * Inherits all event topic names from the interface constants class and adds none.
 */
namespace LANNOLOR.Amelia.DataModule.Constants
{
    public class EventTopicNames : DataModule.Interface.Constants.EventTopicNames
    {

    }

}
