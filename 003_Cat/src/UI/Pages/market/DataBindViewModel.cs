/*
 * A sample binding source: DataBindingModel exposes two title strings, a student collection that
 * its constructor fills with three entries, and a selected-student slot. Each Student carries a
 * name and its own list of three subjects.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Cat.UI.Pages.market
{
    class DataBindingModel
    {
        public string SampleTitle { get; set; } = "1 简单绑定：";

        public string ListTitle { get; set; } = "3.集合绑定";

        public ObservableCollection<Student> Students { get; set; } =
            new ObservableCollection<Student>();

        private Student _selectedStudent;
        public Student SelectedStudent
        {
            get { return _selectedStudent; }
            set
            {
                // The value is stored without any change notification, so a bound view is not told
                // when code assigns it.
                _selectedStudent = value;
            }
        }

        public DataBindingModel()
        {
            Students.Add(new Student("小明"));
            Students.Add(new Student("小红"));
            Students.Add(new Student("小蓝"));
        }
    }
    #region//Model
    public class Student
    {
        public string Name { get; set; }
        /// <summary>
        /// The initializer runs for each instance, so every student gets a separate list, and
        /// editing one student's subjects leaves the others unchanged.
        /// </summary>
        public List<string> subjects { get; set; } = new List<string>()
        {
            "语文","数学","英语"
        };
        public Student(string name)
        {
            Name = name;
        }
    }
    #endregion
}
