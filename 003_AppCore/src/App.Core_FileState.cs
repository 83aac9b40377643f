/*
 * Names eight file states; Unknown comes first, so it is the default value.
 */
namespace App.Core{
public enum FileState{Unknown,Started,Buffered,Copied,Archived,Idle,Queued,Terminated}}
