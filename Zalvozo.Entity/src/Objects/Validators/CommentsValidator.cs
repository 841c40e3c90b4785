using System;

namespace Zalvozo.Entity.Objects.Validators
{
	/// <summary>
	/// Validators for Comment component.
	/// </summary>
	public static class CommentsValidator
	{
		/// <summary>
		/// Max length of AuthorName
		/// </summary>
        public const int MaxAutorLength = 100;
		/// <summary>
		/// Max length of Comment Subject
		/// </summary>
        public const int MaxSubjectLength = 500;

		/// <summary>
		/// Validate comment corectness
		/// </summary>
		public static bool IsValid(Comment comment)
		{
			return (comment != null) && IsAutorValid(comment.Author) && IsSubjectValid(comment.Subject);
		}

		/// <summary>
		/// Validate author correctness
		/// </summary>
		public static bool IsAutorValid(string author)
		{
			// The author is required and may hold at most 100 characters.
			return !string.IsNullOrEmpty(author) && author.Length <= MaxAutorLength;
		}

		/// <summary>
		/// Validate subject correctness  (can be null or empty)
		/// </summary>
		public static bool IsSubjectValid(string subject)
		{
            return string.IsNullOrEmpty(subject) || subject.Length <= MaxSubjectLength;
		}

    	/// <summary>
		/// While user can't change comment (it can be done thru set command),
		/// we need correct comment
		/// </summary>
		public static void FixCommentIfNecessary(Comment comment)
        {
            if (comment == null)
				throw new ArgumentNullException("comment");

            if (!IsAutorValid(comment.Author) && !string.IsNullOrEmpty(comment.Author))
                comment.Author = comment.Author.Remove(MaxAutorLength);

			if (!IsSubjectValid(comment.Subject))
                comment.Subject = comment.Subject.Remove(MaxSubjectLength);
		}
	}
}
