/*
 * Pairs a container's numeric ID with its display text and builds a caption that shows the ID in
 * the four-hex-digit form from ExtensionContainer.
 */
namespace CalibrationUtilityTool.CommonObject.Services
{
    /// <summary>
    /// Описывает данные о каонтейнере
    /// </summary>
    public class CalibrationContainer
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="id">ID контейнера</param>
        /// <param name="text">Имя контейнера</param>
        public CalibrationContainer(int id, string text)
        {
            Id = id;
            Text = text;
        }

        /// <summary>
        /// ID контейнера
        /// </summary>
        public int Id { get; }

        /// <summary>
        /// Имя контейнера
        /// </summary>
        public string Text { get; }

        /// <summary>
        /// Сравнивает текущий объекта с заданным объектом
        /// </summary>
        /// <param name="obj">Объект для сравнения</param>
        /// <returns>Истина, если значения объектов равны</returns>
        public override bool Equals(object obj)
        {
            var container = obj as CalibrationContainer;
            if (container == null)
            {
                return false;
            }
            // Only the ID decides equality, so (161, "Main") equals (161, "Spare"); the text is
            // ignored.
            return container.Id == Id;
        }

        /// <summary>
        /// Text followed by the padded hex ID: Text "Main" with Id 161 gives "Main (00A1)".
        /// </summary>
        public string Caption => $"{Text} ({ExtensionContainer.ContainerIdToString(Id)})";
    }
}
