/*
 * Form and request model for both controllers: the text to reorganize, the line width, and the
 * warnings shown back in the form view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TechnicalTest.Models
{
    public class TestOptions
    {
        [Required(AllowEmptyStrings = false, ErrorMessage = "Some text are required.")]
        public string Text { get; set; }

        /// <summary>
        /// Range makes zero and negative widths fail validation, so the controllers call Reorganize
        /// only with at least one column.
        /// </summary>
        [Required]
        [Range(1, double.MaxValue, ErrorMessage = "Number of characters per line has to be greater zero.")]
        public int NumberOfCharacters { get; set; }

        public IList<Warning> Warnings { get; set; }
    }
}
