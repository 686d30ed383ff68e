/*
 * Kinds of UI element, one of them a checkbox paired with a time picker.
 */
namespace Renrebex.XAML
{
    public enum ElementType
    {
        Checkbox,

        Button,

        Combobox,

        DateTimePicker,

        CheckboxWithTimePicker
    }
}
