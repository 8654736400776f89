namespace Cyvetro.Kadry.KDFAppServices
{
    /// <summary>
    /// Metoda konwersji wartości do łańcucha
    /// </summary>
    public enum EValueToStringConversionMethod
    {
        /// <summary>
        /// Standardowa konwersja Value.ToString
        /// </summary>
        standard,
        /// <summary>
        /// Konwersja do tytułu elementu klasyfikacji
        /// </summary>
        elemTitle,
        /// <summary>
        /// Konwersja do skrótu elementu klasyfikacji
        /// </summary>
        elemShortcut,
        /// <summary>
        /// Konwersja z pobraniem pozycji elementu klasyfikacji
        /// </summary>
        elemPosition,
        /// <summary>
        /// Konwersja z pobraniem pozycji elementu klasyfikacji lub jego Guida
        /// </summary>
        elemPositionOrGuid,
        /// <summary>
        /// Konwersja do tytułu atrybutu elementu klasyfikacji
        /// </summary>
        elemAttributeTitle,
        /// <summary>
        /// Konwersja do wartości atrybutu elementu klasyfikacji
        /// </summary>
        elemAttributeValue
    }
}
