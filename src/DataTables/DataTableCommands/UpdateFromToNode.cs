namespace LANNOLOR.Amelia.DataModule.Services.DataTables.DataTableCommands
{
}
