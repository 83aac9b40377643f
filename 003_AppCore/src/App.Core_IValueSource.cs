/*
 * Declares one member for any type that supplies an integer value.
 */
namespace App.Core{
public interface IValueSource{int GetValue();
}}
