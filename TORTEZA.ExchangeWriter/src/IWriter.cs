using System;
using TORTEZA.SysMessagingItems;

namespace TORTEZA.Writer
{
    /// <summary>
    /// Raised when the export destination is full.
    /// </summary>
    public delegate void ExportDriveFull();

    /// <summary>
    /// Raised for an item that could not be written.
    /// </summary>
    public delegate void ExportFailure(ItemInfo p_Info);

    /// <summary>
    /// Raised for each item written.
    /// </summary>
    public delegate void ExportSuccess(ItemInfo p_Info);

    /// <summary>
    /// Raised when the writer exports to a file of another name than the one asked for.
    /// </summary>
    public delegate void ExportFileNameChanged(string p_newFileName);

    /// <summary>
    /// What a host calls on a writer: add folders and items, hear of each item, release it.
    /// </summary>
    public interface IWriter
    {
        event ExportDriveFull OnExportDriveFull;
        event ExportFailure OnExportFailure;
        event ExportSuccess OnExportSuccess;
        event ExportFileNameChanged onExportFileNameChanged;

        bool AddFolder(Folder p_objFolder);
        bool AddItem(Folder p_objFolder, CreateParams p_objParams);
        Guid GetWriterID();
        void Release();
    }
}
